/*
 * Shows the name of the selected champion in this object's GUIText, mapping unlockLogic.champVal
 * 1–18 to an animal name. Start sets the name once. Update redraws it only when champVal differs
 * from the value cached in champ, so the label follows the selection without rewriting the text
 * every frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class animalClass : MonoBehaviour
{
    /// <summary>
    /// Last champVal seen. It is updated even when champVal is outside 1–18, and in that case the
    /// text keeps its previous name.
    /// </summary>
    public int
        champ;


    public virtual void Start()
    {
        // A champVal of 0, or any value outside 1–18, matches no case and leaves the GUIText's
        // existing text in place.
        switch (unlockLogic.champVal)
        {
            case (1):
                GetComponent<GUIText>().text = "Hippopotamus";
                break;
            case (2):
                GetComponent<GUIText>().text = "Rooster";
                break;
            case (3):
                GetComponent<GUIText>().text = "Wild Boar";
                break;
            case (4):
                GetComponent<GUIText>().text = "Elephant";
                break;
            case (5):
                GetComponent<GUIText>().text = "Rhino";
                break;
            case (6):
                GetComponent<GUIText>().text = "Rabbit";
                break;
            case (7):
                GetComponent<GUIText>().text = "Sheep";
                break;
            case (8):
                GetComponent<GUIText>().text = "Cow";
                break;
            case (9):
                GetComponent<GUIText>().text = "Bear";
                break;
            case (10):
                GetComponent<GUIText>().text = "Goat";
                break;
            case (11):
                GetComponent<GUIText>().text = "Zebra";
                break;
            case (12):
                GetComponent<GUIText>().text = "Shepherd dog";
                break;
            case (13):
                GetComponent<GUIText>().text = "Wolf";
                break;
            case (14):
                GetComponent<GUIText>().text = "Fox";
                break;
            case (15):
                GetComponent<GUIText>().text = "Stag";
                break;
            case (16):
                GetComponent<GUIText>().text = "Lion";
                break;
            case (17):
                GetComponent<GUIText>().text = "Horse";
                break;
            case (18):
                GetComponent<GUIText>().text = "Cheetah";
                break;
        }
    }

    public virtual void Update()
    {
        // Same test as champ != champVal. For example, moving from 4 to 5 redraws once, and the
        // next frames skip the switch.
        if (champ > unlockLogic.champVal || champ < unlockLogic.champVal)
        {
            champ = unlockLogic.champVal;
            switch (unlockLogic.champVal)
            {
                case (1):
                    GetComponent<GUIText>().text = "Hippopotamus";
                    break;
                case (2):
                    GetComponent<GUIText>().text = "Rooster";
                    break;
                case (3):
                    GetComponent<GUIText>().text = "Wild Boar";
                    break;
                case (4):
                    GetComponent<GUIText>().text = "Elephant";
                    break;
                case (5):
                    GetComponent<GUIText>().text = "Rhino";
                    break;
                case (6):
                    GetComponent<GUIText>().text = "Rabbit";
                    break;
                case (7):
                    GetComponent<GUIText>().text = "Sheep";
                    break;
                case (8):
                    GetComponent<GUIText>().text = "Cow";
                    break;
                case (9):
                    GetComponent<GUIText>().text = "Bear";
                    break;
                case (10):
                    GetComponent<GUIText>().text = "Goat";
                    break;
                case (11):
                    GetComponent<GUIText>().text = "Zebra";
                    break;
                case (12):
                    GetComponent<GUIText>().text = "Shepherd dog";
                    break;
                case (13):
                    GetComponent<GUIText>().text = "Wolf";
                    break;
                case (14):
                    GetComponent<GUIText>().text = "Fox";
                    break;
                case (15):
                    GetComponent<GUIText>().text = "Stag";
                    break;
                case (16):
                    GetComponent<GUIText>().text = "Lion";
                    break;
                case (17):
                    GetComponent<GUIText>().text = "Horse";
                    break;
                case (18):
                    GetComponent<GUIText>().text = "Cheetah";
                    break;
            }
        }
    }
}

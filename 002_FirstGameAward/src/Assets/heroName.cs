/*
 * Keeps an on-screen hero-name text field in sync with the "heroName" PlayerPrefs entry. Start
 * loads the saved name and leaves the object active only when it is empty. Update handles public
 * static flags, clearing each one once acted on, to hide the field, clear the name, or save a
 * typed or social name. OnGUI writes edits back to stringToEdit, which Update saves whenever it
 * differs from the stored value.
 */
using UnityEngine;

public class heroName : MonoBehaviour {

    public string stringToEdit;

    [System.NonSerialized]
    public static string socialName;
    [System.NonSerialized]
    public static bool resetName;

    [System.NonSerialized]
    public static bool enterName;

    [System.NonSerialized]
    public static bool enterSocialName;

    [System.NonSerialized]
    public static bool hideNameField;

    public GUISkin MenuSkin;

	void Start () {
        print(PlayerPrefs.GetString("heroName"));
        print(unlockLogic.champVal);
        stringToEdit = PlayerPrefs.GetString("heroName");
        // An empty saved name means none was entered yet, so the field stays visible for input.
        if (stringToEdit == string.Empty)
        {
            unlockLogic.nameSet = true;
            gameObject.SetActive(true);
        }
        else
            gameObject.SetActive(false);
	}
	
	void Update () {

        if (hideNameField == true)
        {
            hideNameField = false;
            gameObject.SetActive(false);
        }

        // Saves on every change, so the stored name follows the field even without the enter flag.
        if (stringToEdit != PlayerPrefs.GetString("heroName"))
        {
            PlayerPrefs.SetString("heroName", stringToEdit);
            PlayerPrefs.Save();
        }

        if(resetName== true)
        {
            print("reset name");
            resetName = false;
            stringToEdit = string.Empty;
            gameObject.SetActive(true);
        }

        if (enterSocialName == true)
        {
            enterSocialName = false;
            stringToEdit = socialName;
            PlayerPrefs.SetString("heroName", stringToEdit);
            PlayerPrefs.Save();
            gameObject.SetActive(false);
        }

        if (enterName == true)
        {
            print("enter name");
            enterName = false;
            PlayerPrefs.SetString("heroName", stringToEdit);
            PlayerPrefs.Save();
            gameObject.SetActive(false);
        }
	}

    void OnGUI()
    {
        GUI.skin = MenuSkin;
        // The field sits at 38% of screen width and 45% of screen height, is a quarter of the
        // screen wide and is 50 pixels tall.
        stringToEdit = GUI.TextField(new Rect(Screen.width * 0.38f, Screen.height * 0.45f, Screen.width * 0.25f, 50), stringToEdit);
    }
}

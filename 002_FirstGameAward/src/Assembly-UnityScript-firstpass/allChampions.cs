/*
 * Slides the AnimalStage row sideways to show one champion at a time; one step is Screen.width /
 * 50 in whole units. Start offsets the stage for the saved champ preference. Update turns
 * GUIButton's next, previous, to-start and to-end flags into a target x held in stagePosX. It then
 * moves the stage toward that target at Screen.width / 30 per second and snaps it once it passes.
 * Each flag is consumed once and ignored while its own move is still running.
 */
using System;
using UnityEngine;

[System.Serializable]
public class allChampions : MonoBehaviour
{
    public float
        planeDistance;

    public bool
        moveStage;

    public bool
        moveStageBW;

    public GameObject
        AnimalStage;

    public float
        stagePosX;

    public int
        champPrefs;

    public bool
        moveStageStart;

    public bool
        moveStageEnd;


    public virtual void Start()
    {
        champPrefs = PlayerPrefs.GetInt("champ");
        // A missing preference reads as 0, so it is clamped to 1. Champion n starts n-1 steps to
        // the left; for example, champ 5 on a 1024-wide screen sits 4 × 20 = 80 units left, since
        // 1024 / 50 is integer division.
        if (champPrefs < 1) champPrefs = 1;
        Vector3 stagePos = AnimalStage.transform.position;
        stagePos.x = AnimalStage.transform.position.x - (Screen.width / 50) * (champPrefs - 1);
        AnimalStage.transform.position = stagePos;
        stagePosX = AnimalStage.transform.position.x;
    }

    public virtual void Update()
    {
        if (GUIButton.nextChamp && !moveStage)
        {
            moveStage = true;
            stagePosX -= (Screen.width / 50);
            GUIButton.nextChamp = false;
        }
        if (GUIButton.prevChamp && !moveStageBW)
        {
            moveStageBW = true;
            stagePosX += (Screen.width / 50);
            GUIButton.prevChamp = false;
        }
        if (GUIButton.toStart && !moveStageStart)
        {
            moveStageStart = true;
            stagePosX -= (Screen.width / 50);
            GUIButton.toStart = false;
        }
        if (GUIButton.toEnd && !moveStageEnd)
        {
            moveStageEnd = true;
            stagePosX += (Screen.width / 50);
            GUIButton.toEnd = false;
        }
        // Slides left one step, then snaps the stage to x 0, where the first champion is shown.
        if (moveStageStart)
        {
            if (AnimalStage.transform.position.x >= stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = AnimalStage.transform.position.x - Screen.width * Time.deltaTime / 30;
                AnimalStage.transform.position = stagePos;
            }
            else
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = 0;
                AnimalStage.transform.position = stagePos;
                stagePosX = AnimalStage.transform.position.x;
                moveStageStart = false;
            }
        }
        // Slides right one step past the current target, then jumps 18 steps left of that target,
        // wrapping to the far end of the row.
        if (moveStageEnd)
        {
            if (AnimalStage.transform.position.x <= stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = AnimalStage.transform.position.x + Screen.width * Time.deltaTime / 30;
                AnimalStage.transform.position = stagePos;
            }
            else
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = stagePosX - (Screen.width / 50) * 18;
                AnimalStage.transform.position = stagePos;
                print("to end");
                stagePosX = AnimalStage.transform.position.x;
                moveStageEnd = false;
            }
        }
        // Forward move: the stage slides left while it is right of the target. At 960 px wide, a
        // 19-unit step at 32 units per second takes about 0.6 s.
        if (moveStage)
        {
            if (AnimalStage.transform.position.x > stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = AnimalStage.transform.position.x - Screen.width * Time.deltaTime / 30;
                AnimalStage.transform.position = stagePos;
            }
        }
        // Once the stage overshoots the target, it snaps exactly onto it and the move ends, so the
        // next button press can be accepted.
        if (moveStage)
        {
            if (AnimalStage.transform.position.x < stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = stagePosX;
                AnimalStage.transform.position = stagePos;
                moveStage = false;
            }
        }
        // Backward move mirrors the forward one: it slides right while short of the target and
        // snaps once past it.
        if (moveStageBW)
        {
            if (AnimalStage.transform.position.x < stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = AnimalStage.transform.position.x + Screen.width * Time.deltaTime / 30;
                AnimalStage.transform.position = stagePos;
            }
        }
        if (moveStageBW)
        {
            if (AnimalStage.transform.position.x > stagePosX)
            {
                Vector3 stagePos = AnimalStage.transform.position;
                stagePos.x = stagePosX;
                AnimalStage.transform.position = stagePos;
                moveStageBW = false;
            }
        }
    }
}

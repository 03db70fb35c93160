/*
 * Runs a step-by-step tutorial overlay. It stays active only while the saved "Tutorial" progress
 * is below OverIndex. Update waits out a short delay after each step, then either advances on a
 * mouse click or, for action steps, shows that step's object and waits for something else, such as
 * TutorialSkinTag, to call Next. Next shows the next message, and once all steps are used it calls
 * SetOver, which saves OverIndex as the progress.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TutorialData
{
    public bool Is_Action;
    public string Info_str;
    public GameObject Obj;
}

public class TutorialDialog : MonoBehaviour
{
    private bool IsTutorial;
    public TutorialData[] Tutorial_Data;
    public GameObject Dialog_obj;
    public Text Txt;
    /// <summary>
    /// Index is the number of steps already shown, so the step currently on screen is Index - 1.
    /// </summary>
    public int Index;
    private string Target_Str;
    private string Current_Str;
    private int Str_Index;
    private float DelayTimer;
    public int OverIndex;
    private BoxControl Box_Control;

    private void Start()
    {
        if (PlayerPrefs.GetInt("Tutorial") < OverIndex)
        {
            Index = 0;
            IsTutorial = true;
            this.enabled = true;
            this.gameObject.SetActive(true);
            // For this tutorial stage, BoxControl is disabled so it does not react while the
            // tutorial runs. SetOver turns it back on.
            if (OverIndex == 2)
            {
                Box_Control = FindObjectOfType<BoxControl>();
                Box_Control.enabled = false;
            }
        }
        else
        { 
            IsTutorial = false;
            this.enabled = false;
            this.gameObject.SetActive(false);
        }       
    }

    private void Update()
    {
        if(!IsTutorial) return;

        if (DelayTimer <= 0)
        {
            if (Index >= 1)
            {
                // An action step never advances on a click here. It only shows its object every
                // frame and relies on an outside Next call.
                if (Tutorial_Data[Index - 1].Is_Action)
                {
                    Tutorial_Data[Index - 1].Obj.SetActive(true);
                }
                else 
                {
                    if (Input.GetMouseButtonDown(0)) 
                    { 
                        Next();
                    }
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0)) 
                { 
                    Next();
                }
            }
            
        }
        else 
        { 
            DelayTimer -= Time.deltaTime;
        }

        
        
    }

    public void Next()
    {
        // The call after the last step ends the tutorial instead of showing anything.
        if (Index >= Tutorial_Data.Length)
        {
            print("教學結束");
            SetOver();
            
        }
        else
        {
            Dialog_obj.SetActive(true);
            // The 0.5 second delay stops the click that triggered this step from also skipping the
            // next one.
            DelayTimer = 0.5f;
            Current_Str = string.Empty;
            Target_Str = Tutorial_Data[Index].Info_str;
            for (int i = 0; i < Target_Str.Length; i++)
            {
                // The caret marks a line break, so "A^B" is shown as "A" and "B" on two lines.
                if (Target_Str[i] == '^')
                {
                    Current_Str += '\n';
                }
                else
                {
                    Current_Str += Target_Str[i];
                }
            }
            Txt.text = Current_Str;
            Index += 1;
        }
    }

    /// <summary>
    /// Progress is saved as OverIndex, so Start skips this tutorial from then on.
    /// </summary>
    public void SetOver()
    { 
        PlayerPrefs.SetInt("Tutorial", OverIndex);
        Dialog_obj.SetActive(false);
        this.gameObject.SetActive(false);
        if (OverIndex == 2)
        {
            Box_Control.enabled = true;
        }
    }
}

/*
 * On Start, asks LocalData to recompute its current, over and total values. It then fills the bar
 * from GetProgress and shows the text "current/total".
 */
using UnityEngine;
using UnityEngine.UI;
public class Progress : MonoBehaviour
{
    public LocalData Local_Data;

    public Image Progress_Img;
    public Text value_txt;

    // Start is called before the first frame update
    private void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Local_Data.SetCurValue();
        Local_Data.SetOverValue();
        Local_Data.SetAllValue();
        Show();
    }

    public void Show()
    {
        Progress_Img.fillAmount = Local_Data.GetProgress();
        value_txt.text = Local_Data.CurValue + "/" + Local_Data.AllValue;
    }

}

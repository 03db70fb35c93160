/*
 * Shows one reusable modal dialog with either a Yes/No pair or a single OK button. Every SetDialog
 * overload writes the labels and message, sets which buttons are visible, replaces their click
 * listeners and then activates the dialog object. Clearing the listeners first matters because the
 * same buttons are rebound on every call, and old actions would otherwise stack up.
 */
using UnityEngine;
using UnityEngine.UI;

public class SysDialog : MonoBehaviour
{
    public Button Yes_btn;
    public Button No_btn;
    public Button OK_btn;
    public Text Info_txt;

    public void SetDialog(string _Info,string _Y,string _N,UnityEngine.Events.UnityAction _Action)
    {
        Yes_btn.GetComponentInChildren<Text>().text = _Y;
        Yes_btn.gameObject.SetActive(true);
        Yes_btn.onClick.RemoveAllListeners();
        Yes_btn.onClick.AddListener(_Action);
        // Listeners run in the order they were added, so _Action runs before the dialog hides.
        Yes_btn.onClick.AddListener(CloseDialog);
        // This restores the normal tint, because the IsAds overload may have left the button set
        // to its disabled color.
        Yes_btn.image.color = Yes_btn.colors.normalColor;
        No_btn.GetComponentInChildren<Text>().text = _N;
        No_btn.gameObject.SetActive(true);
        No_btn.onClick.RemoveAllListeners();
        No_btn.onClick.AddListener(CloseDialog);
        OK_btn.gameObject.SetActive(false);
        Info_txt.text = _Info;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Neither button is given CloseDialog here, so Y_Action and N_Action must hide the dialog if
    /// that is wanted.
    /// </summary>
    public void SetDialog(string _Info, string _Y, string _N, UnityEngine.Events.UnityAction Y_Action, UnityEngine.Events.UnityAction N_Action, bool IsAds)
    {
        Yes_btn.GetComponentInChildren<Text>().text = _Y;
        Yes_btn.gameObject.SetActive(true);
        Yes_btn.onClick.RemoveAllListeners();
        if (IsAds)
        {
            Yes_btn.image.color = Yes_btn.colors.normalColor;
            Yes_btn.onClick.AddListener(Y_Action);
        }
        else 
        {
            // The button stays clickable and only looks disabled. A click rebinds this same dialog
            // to the OK-only message through ShowNoAdsDialog.
            Yes_btn.image.color = Yes_btn.colors.disabledColor;
            Yes_btn.onClick.AddListener(ShowNoAdsDialog);
        }
        No_btn.GetComponentInChildren<Text>().text = _N;
        No_btn.gameObject.SetActive(true);
        No_btn.onClick.RemoveAllListeners();
        No_btn.onClick.AddListener(N_Action);
        OK_btn.gameObject.SetActive(false);
        Info_txt.text = _Info;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// The OK button here only closes the dialog.
    /// </summary>
    public void SetDialog(string _Info, string _OK)
    {
        Yes_btn.gameObject.SetActive(false);
        No_btn.gameObject.SetActive(false);
        OK_btn.gameObject.SetActive(true);
        OK_btn.GetComponentInChildren<Text>().text = _OK;
        OK_btn.onClick.RemoveAllListeners();
        OK_btn.onClick.AddListener(CloseDialog);
        Info_txt.text = _Info;
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike the overload above, OK does not close the dialog unless _Action does so.
    /// </summary>
    public void SetDialog(string _Info, string _OK,UnityEngine.Events.UnityAction _Action)
    {
        Yes_btn.gameObject.SetActive(false);
        No_btn.gameObject.SetActive(false);
        OK_btn.gameObject.SetActive(true);
        OK_btn.GetComponentInChildren<Text>().text = _OK;
        OK_btn.onClick.RemoveAllListeners();
        OK_btn.onClick.AddListener(_Action);
        Info_txt.text = _Info;
        this.gameObject.SetActive(true);
    }

    public void ShowNoAdsDialog()
    { 
        SetDialog("真是可惜，目前似乎無法調用到廣告", "確定");
    }

    public void CloseDialog()
    {
        this.gameObject.SetActive(false);
    }

}

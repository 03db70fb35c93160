/*
 * Starts a donation purchase for a chosen index and, on the purchaser's callback, shows thanks;
 * index 5 also sets a flag in local data and chains a second dialog.
 */
using UnityEngine;
using UnityEngine.Events;

public class DonatePage : MonoBehaviour
{
    private Purchaser m_Purchaser;
    public SysDialog Sys_Dialog;
    public int Index;
    private string[] Thank_string_Arr = new string[]
    {
        "Thank you for your sponsorship",
        "Thank you for your sponsorship",
        "Thank you for your sponsorship",
        "Thank you for your sponsorship",
        "Thank you for your sponsorship"
    };

    public void Donate_IAP(int _Index)
    {
        // Stored so ThanksDialog, run later as the purchase callback, knows which donation
        // finished.
        Index = _Index;
        if (m_Purchaser == null)
        {
            m_Purchaser = FindObjectOfType<Purchaser>();
        }
        m_Purchaser.DonateNonConsumable(_Index, new UnityAction(ThanksDialog));
    }

    public void ThanksDialog()
    {
        // Index 5 takes the two-step path; other values index the five-entry array, so 0 to 4.
        if (Index == 5)
        {
            DonateKingDialog_0();
        }
        else
        {
            Sys_Dialog.SetDialog(Thank_string_Arr[Index], "Ok");
        }
    }

    public void DonateKingDialog_0()
    {
        LocalData localData = FindObjectOfType<LocalData>();
        localData.SetDonateKing();
        // Pressing Ok runs DonateKingDialog_1, showing the second message.
        Sys_Dialog.SetDialog("Thank you for your sponsorship", "Ok", new UnityAction(DonateKingDialog_1));
    }

    public void DonateKingDialog_1()
    {
        Sys_Dialog.SetDialog("You get a rare dress!!", "Ok");
    }
}

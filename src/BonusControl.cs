/*
 * Drives the bonus NPC cycle. FixedUpdate counts 60 seconds, and then CallNPC stops the count and
 * brings the NPC in if a rewarded video is ready; otherwise the count restarts. Tapping the NPC
 * opens a dialog whose Yes plays the video with GetBuffItem as the reward, and both answers close
 * the NPC. After its exit, BonusNPCControl calls Reset, which re-enables this component for the
 * next 60 second wait.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class BonusControl : MonoBehaviour
{
    //奇獎框NPC的控制器
    public BonusNPCControl BonusNPC_Control;

    //奇獎框的按鈕
    public Button Npc;
    //插頁式廣告控制器
    public AdsInterstitialControl AdsInterstitial_Control;
    //激勵型視訊廣告控制器
    public AdsVideoControl AdsVideo_Control;
    //本地數據控制
    private LocalData Local_Data;
    //盒子的控制器
    private BoxControl Box_Control;
    //增益道具的控制器
    private BuffItemControl BuffItem_Control;

    //計時器
    public float Timer;

    // 確認是否是使用廣告領取
    private bool IsLookAds;
    private UnityAction m_Action;
    public SysDialog Sys_Dialog;
    #region[Unity]
    private void Start()
    {
        AdsInterstitial_Control = FindObjectOfType<AdsInterstitialControl>();
        print("AdsInterstitial_Control:" + (AdsInterstitial_Control != null));
        AdsVideo_Control = FindObjectOfType<AdsVideoControl>();
        print("AdsVideo_Control:" + (AdsVideo_Control != null));
        Local_Data = FindObjectOfType<LocalData>();
        Box_Control = FindObjectOfType<BoxControl>();
        BuffItem_Control = FindObjectOfType<BuffItemControl>();

        Timer = 0;
    }

    private void FixedUpdate()
    {
        Timer += Time.deltaTime;
        if (Timer >= 60)
        {
            // Readiness is checked only when the minute is up, so with no video ready the player
            // waits another full 60 seconds.
            if (AdsVideo_Control.GetRewardAds())
            {
                CallNPC();
            }
            else
            {
                Timer = 0;
            }
        }
    }
    #endregion

    #region[銷毀|呼叫 與開關]
    //歸零計時
    public void Reset()
    {
        Timer = 0;
        enabled = true;
    }

    public void CallNPC()
    {
        // Disabling stops FixedUpdate, so no second call happens while this NPC is on screen.
        enabled = false;
        SetBonus();
        BonusNPC_Control.Open();
    }


    #endregion

    #region[設定獎勵]
    public void SetBonus()
    {
        //獲取獎勵方式設定為免費
        IsLookAds = false;
        Npc.interactable = true;

        // Listeners are cleared first so that repeated SetBonus calls don't stack several
        // ShowDialog handlers on the button.
        Npc.onClick.RemoveAllListeners();
        Npc.onClick.AddListener(ShowDialog);
        m_Action = GetBuffItem;
    }
    #endregion

    #region[打開對話框]
    public void ShowDialog()
    {
        bool IsReady = AdsVideo_Control.GetRewardAds();
        Sys_Dialog.SetDialog("Watch the AD to get the.potion, which will enhance damage for 20 sec.", "Yes", "No", ShowVideoAds, CloseDialog, IsReady);
    }
    #endregion

    #region[確認 觀看廣告]
    // 打開對話框後點擊"YES"啟動激勵型視訊廣告
    public void ShowVideoAds()
    {
        //設定獲取方式為廣告
        IsLookAds = true;
        // m_Action is the reward callback, set to GetBuffItem by SetBonus. The dialog and the NPC
        // are closed right after this call.
        AdsVideo_Control.ShowRewardedAd(m_Action);
        CloseDialog();
        print("嘗試觀看Video廣告");
    }
    public void NoAdsDialog()
    {
        Sys_Dialog.ShowNoAdsDialog();
    }
    #endregion

    #region[關閉的對話框事件]
    //點擊 "NO" 不觀看廣告
    //或是廣告撥放完畢的總控制器
    public void CloseDialog()
    {
        Sys_Dialog.CloseDialog();
        // Starts the NPC's exit slide; making Npc non-interactable stops it from being tapped
        // while it leaves.
        BonusNPC_Control.Close();
        Npc.interactable = false;
    }
    #endregion

    #region[確認 觀看廣告:Interstitial]
    // 打開對話框後點擊"YES"啟動插頁式廣告
    public void ShowInterstitialAds()
    {
        print("嘗試觀看Interstitial廣告");
        IsLookAds = true;
        AdsInterstitial_Control.ShowRewardedAd(m_Action);
        CloseDialog();
    }
    #endregion

    #region[獲得獎勵事件]
    //廣告播放完畢後
    //Video Complete
    //Interstitial Complete
    public void GetBuffItem()
    {
        Npc.interactable = false;
        BonusNPC_Control.Close();
        // The potion is added to LocalData directly, and then BuffItemControl rereads the count to
        // refresh its label and button.
        Local_Data.AddBuffItem(1);
        Sys_Dialog.SetDialog("You got the potion!", "Ok");
        BuffItem_Control.ResetBuffItemDisplay();
    }
    #endregion
}

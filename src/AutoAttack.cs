/*
 * Runs a timed auto-tap mode. After a rewarded video finishes, AutoATK starts a 600 second
 * countdown and enables this component, and its FixedUpdate then hits the box every 0.5 seconds
 * until time runs out and the button is restored. ShowDialog offers the video through SysDialog,
 * and the reward callback handed to AdsVideoControl is AutoATK itself.
 */
using UnityEngine.UI;
using UnityEngine;


// 自動攻擊
public class AutoAttack : MonoBehaviour
{
    //自動攻擊按鈕
    public Button Auto_Btn;
    //計時器
    public GameObject Timer_Obj;
    public Text Timer_txt;
    private float Timer;
    // 攻擊頻率
    private float AtkSpeed = 0.5f;
    private float AtkTimer;

    //盒子控制器,需要與盒子相互連結
    public BoxControl Box_Control;
    public SysDialog Sys_Dialog;

    // 廣告控制器
    public AdsVideoControl AdsVideo_Control;
    public void Start()
    {
        AdsVideo_Control = FindObjectOfType<AdsVideoControl>();
    }
    // 啟動自動攻擊
    public void AutoATK()
    {
        Auto_Btn.interactable = false;
        // Enabling the component is what starts FixedUpdate. The "#.0" format shows 600 as
        // "600.0".
        Timer = 600;
        enabled = true;
        Timer_Obj.SetActive(true);
        Timer_txt.text = Timer.ToString("#.0");

        Sys_Dialog.CloseDialog();
    }

    // 展示影片廣告
    public void ShowVideoAds()
    {
        AdsVideo_Control.ShowRewardedAd(AutoATK);
        Sys_Dialog.CloseDialog();
    }
    public void ShowDialog()
    {
        bool IsReady = AdsVideo_Control.GetRewardAds();
        // Without a ready video, the dialog's Yes shows the no-ad notice instead.
        Sys_Dialog.SetDialog("Watch the AD to activate the auto-tap effect for 600 seconds.", "Yes", "No", ShowVideoAds, CloseDialog, IsReady);      
    }
    public void CloseDialog()
    {
        Sys_Dialog.CloseDialog();
    }
    // 判斷是否正在自動攻擊
    public bool IsAtk()
    {
        return Timer > 0;
    }

    //自動計時 更新數字
    private void FixedUpdate()
    {
        // FixedUpdate runs only while the component is enabled. If it runs with Timer still 0, the
        // first step lands below zero and switches the component off.
        Timer -= Time.deltaTime;
        Timer_txt.text = Timer.ToString("#.0");
        if (Timer <= 0)
        {
            enabled = false;
            Timer_Obj.SetActive(false);
            Timer_txt.text = "0";
            Auto_Btn.interactable = true;
        }

        AtkTimer += Time.deltaTime;
        if (AtkTimer >= AtkSpeed)
        {
            AtkTimer = 0;
            // Random.Range with int arguments excludes the maximum, so each coordinate is -1 or 0.
            // BoxControl.Hit uses only y, and only to pick the tap sound.
            Vector3 _Pos = new Vector3(Random.Range(-1, 1), Random.Range(-1, 1), 0);
            Box_Control.Hit(_Pos);
        }
    }

}

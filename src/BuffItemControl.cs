/*
 * Manages the damage potion. The Yes of ShowDialog calls OpenBuff, which spends one item, starts a
 * 20 second countdown and switches BoxControl to buffed damage. FixedUpdate counts the label down
 * only while the component is enabled. CloseBuff then ends the buff, disables the component and
 * re-enables the button if any potions remain.
 */
using UnityEngine.UI;
using UnityEngine;

public class BuffItemControl : MonoBehaviour
{
    //本地數據控制
    private LocalData Local_Data;
    //BOX的控制器
    private BoxControl Box_Control;

    //增益道具持續時間
    private float BuffTimer;
    //增益道具按鈕
    public Button BuffItme_Btn;
    //增益道具的遮罩
    public GameObject BuffTimer_Obj;
    //增益道具數量
    public Text ItemNum_txt;
    //增益道具的倒數
    public Text BuffTimer_Txt;
    //系統對話框
    public SysDialog Sys_Dialog;

    #region[Unity]
    void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Box_Control = FindObjectOfType<BoxControl>();
        ResetBuffItemDisplay();
    }

    //判斷是否開啟了BUFF
    public bool IsBuff()
    {
        return BuffTimer > 0;
    }
    //更新顯示數字
    public void FixedUpdate()
    {
        // If the component runs with BuffTimer at 0, the first step goes below zero and CloseBuff
        // switches it straight off.
        BuffTimer -= Time.deltaTime;
        BuffTimer_Txt.text = BuffTimer.ToString("#.0");
        if (BuffTimer <= 0)
        {
            CloseBuff();
        }
    }
    #endregion

    public void ShowDialog()
    {
        Sys_Dialog.SetDialog("10秒內，傷害5倍提升。", "用", "不用", OpenBuff);
    }

    #region[按鈕着色:"GetBuffItme"]
    //啟用狀態
    //警示現在是BUFF狀態
    public void ResetBuffItemDisplay()
    {
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();

        // The button is usable only with at least one potion; a count of zero or below disables
        // it.
        if(Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }
        else
        {
            BuffItme_Btn.interactable = true;
        }

    }
    #endregion

    #region[Buff啟動方式]

    public void OpenBuff()
    {
        //設置持續時間20秒
        BuffTimer = 20;
        //更新時間
        BuffTimer_Obj.SetActive(true);
        BuffTimer_Txt.text = BuffTimer.ToString("#.0");
        //啟用Fixed 
        enabled = true;
        //連動BOX設置BuffBool開啟
        Box_Control.SetBuff(true);

        //設置數量
        //減少本地
        //減少數字
        Local_Data.UseBuffItem();
        // The label rereads Buff_Item after UseBuffItem. The button stays off for the whole buff,
        // whatever the count.
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();
        //設置按鈕狀態
        BuffItme_Btn.interactable = false;
    }
    public void CloseBuff()
    {
        BuffTimer_Txt.text = "0";
        BuffTimer_Obj.SetActive(false);
        enabled =false;
        Box_Control.SetBuff(false);

        if (Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }
        else
        {
            BuffItme_Btn.interactable = true;
        }
    }
    public void AddBuffItem(int _Value)
    {
        //<本地數據>
        Local_Data.AddBuffItem(_Value);

        //<顯示刷新>
        ItemNum_txt.text = Local_Data.Buff_Item.ToString();

        if (Local_Data.Buff_Item <= 0)
        {
            BuffItme_Btn.interactable = false;
        }
        else
        {
            BuffItme_Btn.interactable = true;
        }
    }
    #endregion
}

/*
 * Shows the outfit claim button with a three second countdown. When the countdown reaches zero, or
 * Get is called, the button hides and BoxControl.Close resets the box.
 */
using UnityEngine;
using UnityEngine.UI;
public class GetSkinButton : MonoBehaviour
{
    //BOX的控制器
    public BoxControl Box_Control;

    public GameObject Mask;
    //計時器
    private float Timer;
    public Text Timer_Txt;

    #region[按鈕顯示和隱藏的方式]
    //顯示
    public void Show(bool IsBuff)
    {
        Timer = 3;
        Timer_Txt.text = "(" + Timer.ToString() +")";
        gameObject.SetActive(true);

        // The mask is shown only when the box was opened under the buff.
        Mask.SetActive(IsBuff);
    }
    //隱藏
    public void Hide()
    {
        Timer = 3;
        Timer_Txt.text = "(" + Timer.ToString() + ")";
        gameObject.SetActive(false);
    }
    #endregion

    #region[計時更新顯示與領取方式]
    private void Update()
    {

        Timer -= Time.deltaTime;
        // The "#" format rounds to whole seconds, so 2.6 displays as "(3)".
        Timer_Txt.text = "(" + Timer.ToString("#") + ")";
        if (Timer <= 0)
        {
            Timer_Txt.text = "( 0 )";
            Get();
        }
    }
    public void Get()
    {
        //隱藏本身按鈕
        gameObject.SetActive(false);
        //呼叫寶箱關閉
        Box_Control.Close();
    }
    #endregion
}

/*
 * Animates one floating damage number. SetDeamgeDisplay resets it at a random x and shows the
 * value with an optional crit badge. Update then raises it and doubles its size, fades it out, and
 * deactivates it so that DemageDisplayControl can reuse it.
 */
using UnityEngine;

public class DeamgeDisplayObj : MonoBehaviour
{
    //文字控制
    public TextMesh Txt;
    //圖片控制
    public SpriteRenderer Cirt;
    //紀錄時間
    private float Move_Timer;
    //移動速度
    private float Speed;
    private float Color_Timer;
    //移動座標
    private Vector3 StartPos;
    private Vector3 EndPos;

    public void SetDeamgeDisplay(int _Index, bool IsCrit)
    {
        enabled = true;
        gameObject.SetActive(true);
        
        //設置開啟爆擊後會有警示圖案
        Cirt.gameObject.SetActive(IsCrit);
        //設置顯示的數字
        Txt.text = _Index.ToString();
        //重置插值運算用的參數，讓運動軌跡永遠從下往上
        Move_Timer = 0;
        Color_Timer = 0;
        Speed = 0.15f;
        //透過x來改變物件發射位置，導致有不同的彈出偏移角度
        StartPos = new Vector3(Random.Range(-0.5f, 0.5f), 2.2f, -0.1f);        
        EndPos = StartPos + new Vector3(0, 1.5f, 0);
        //重置物件座標
        transform.position = StartPos;
        transform.localScale = new Vector3(1, 1, 1);
        //重置物件的顏色
        Txt.color = new Color(1, 1, 1, 1);
        Cirt.color = new Color(1, 1, 1, 1);
    }

    public void Update()
    {
        // Speed starts at 0.15 and falls by elapsed time, but never below 0.015. It is added once
        // per frame, so the rise is fast at first and depends on frame rate; Lerp clamps
        // Move_Timer past 1.
        Speed -= Time.deltaTime;
        Speed = Mathf.Clamp(Speed, 0.015f, 1);
        Move_Timer += Speed;
        //座標轉換
        transform.position = Vector3.Lerp(StartPos, EndPos, Move_Timer);
        //大小轉換
        transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(2, 2, 2), Move_Timer);
        //當移動完成後進行變更顏色
        if(Move_Timer >= 0.35f)
        {
            // Fading starts once Move_Timer reaches 0.35 and takes one second to bring alpha to 0.
            Color_Timer += Time.deltaTime;
            Txt.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), Color_Timer);
            Cirt.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), Color_Timer);
            if (Color_Timer >= 1)
            {
                enabled = false;
                gameObject.SetActive(false);
            }
        }

    }
}

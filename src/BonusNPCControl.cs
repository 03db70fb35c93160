/*
 * Moves the bonus NPC on and off screen. Open slides it from x 4.2 to x 0 over four seconds and
 * holds it there five seconds. Close then slides it from wherever it is to x -4.2, and Hide
 * deactivates it and restarts BonusControl's timer. Entry and exit each switch the background
 * music through BGMControl, and AutoRotate spins the NPC only while it moves.
 */
using UnityEngine;

public class BonusNPCControl : MonoBehaviour
{
    //奇獎框的總控制器
    public BonusControl Bonus_Control;
    //自動旋轉
    public AutoRotate Auto_Rotate;
    //計時器
    private float Timer;
    //自我移動的計時器
    private float MoveTimer;
    //確認開關
    private bool IsOpen;

    // 6.1 更新mainBGM管理器
    private BGMControl BGM_Control;

    private Vector3 StartPos = new Vector3(4.2f, 2.4f, -9);
    private Vector3 EndPos = new Vector3(0, 2.4f, -9);
    // 離場的起點
    private Vector3 ClosePos;
    private float Speed = 0.25f;
    #region[Unity]
    private void Start()
    {
        BGM_Control = FindObjectOfType<BGMControl>();
        // Hiding at start also calls BonusControl.Reset, which begins the first 60 second wait.
        Hide();
    }

    public void Open()
    {
        MoveTimer = 0;
        Timer = 0;

        enabled = true;
        gameObject.SetActive(true);
        IsOpen = true;
        Auto_Rotate.enabled = true;

        BGM_Control.SetBGM("黏黏球");
    }

    public void Close()
    {
        IsOpen = false;
        MoveTimer = 0;
        ClosePos = transform.position;
        Auto_Rotate.enabled = true;

        BGM_Control.SetBGM("收成頁的音樂");
    }

    public void Hide()
    {
        enabled = false;
        gameObject.SetActive(false);

        Bonus_Control.Reset();
    }
    void FixedUpdate()
    {
        //打開門扉
        if (IsOpen)
        {
            // At Speed 0.25 per second, MoveTimer reaches 1 after four seconds. Lerp clamps values
            // past 1, so the NPC stays at EndPos while it waits.
            MoveTimer += Time.deltaTime * Speed;
            transform.position = Vector3.Lerp(StartPos,EndPos,MoveTimer);
            if (MoveTimer >= 1)
            {
                Auto_Rotate.enabled = false;
                //停留五秒後關閉
                Timer += Time.deltaTime;
                if (Timer >= 5)
                {
                    // Close resets MoveTimer, so the exit slide starts from where the NPC stands.
                    Close();
                }
            }
        }
        //關閉門扉
        else
        {
            MoveTimer += Time.deltaTime * Speed;
            // The exit target mirrors StartPos across x, giving (-4.2, 2.4, -9).
            Vector3 T_Pos = new Vector3(-StartPos.x,StartPos.y,StartPos.z);
            // The exit starts from where Close found the NPC, even mid-entry.
            transform.position = Vector3.Lerp(ClosePos, T_Pos ,MoveTimer);
            if (MoveTimer >= 1)
            {
                Hide();
            }
        }

    }
    #endregion
}

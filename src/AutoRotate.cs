/*
 * Spins its object about the z axis by Speed degrees on every rendered frame, so the turn rate
 * follows the frame rate. BonusNPCControl switches it on while the NPC slides.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    // 這個角度將在檢查器中顯示，可以用來查看當前的旋轉角度
    public Quaternion Angle;

    // 旋轉速度
    public float Speed = -1.5f;

    // 內部使用的角度值
    private float Angle_Value;

    // 計時器，用來跟踪已經過的時間
    private float timer;

    // 在第一幀更新之前被調用
    private void Start()
    {
        // 這個方法在目前的實現中沒有做任何事情，
    }

    // 每幀更新一次
    private void Update()
    {
        // 增加計時器
        timer += Time.deltaTime;

        // 更新角度值
        Angle_Value += Speed;

        // 使用更新後的角度值來創建一個四元數
        Angle = Quaternion.Euler(0, 0, Angle_Value);

        // 將物體的旋轉設置為創建的四元數
        transform.rotation = Angle;
    }
}

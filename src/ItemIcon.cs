/*
 * Fades a sprite in while sliding it from Start_Pos to End_Pos. Show resets and enables the
 * component, and Update advances Timer until it reaches 1, then disables itself.
 */
using UnityEngine;

public class ItemIcon : MonoBehaviour
{
    private float Timer = 0.0f;
    public SpriteRenderer Img;
    public Vector3 Start_Pos, End_Pos;
    float Speed = 0.1f;

    /// <summary>
    /// 顯示
    /// </summary>
    public void Show(Sprite _Img)
    {
        gameObject.SetActive(true);

        Img.sprite = _Img;
        enabled = true;
        Timer = 0.0f;
        Speed = 0.1f;
        transform.position = Vector3.Lerp(Start_Pos, End_Pos, Timer);
        Img.color = Color.Lerp(new Color(1, 1, 1, 0), new Color(1, 1, 1, 1), Timer);
    }

    public void Hide()
    {
        enabled = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 飛行
    /// </summary>
    void Update()
    {
        // Speed adds a shrinking boost (0.1, 0.08, 0.064…) that sums to 0.5, front-loading the
        // motion; Lerp clamps any overshoot past 1.
        Timer += Time.deltaTime + Speed;
        Speed /= 1.25f;

        transform.position = Vector3.Lerp(Start_Pos, End_Pos, Timer);
        Img.color = Color.Lerp(new Color(1, 1, 1, 0), new Color(1, 1, 1, 1), Timer);
        // 當時間大於等於1的時候停止
        if (Timer >= 1.0f)
        {
            enabled = false;
        }
    }
}

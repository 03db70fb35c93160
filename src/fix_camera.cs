/*
 * Scales the orthographic size by screen aspect against 1024x768 at size 5, never going below 5. A
 * screen 1080 wide and 1920 tall gets about 11.85.
 */
using UnityEngine;

public class fix_camera : MonoBehaviour
{
    //移動攝影機
    public Camera camera;
    //調整基準參數
    public float baseWidth = 1024f;
    public float baseHeight = 768f;
    public float baseOrthographicSize = 5f;

    private void Awake()
    {
        float targetSize = (((float)Screen.height / Screen.width)  * (baseWidth / baseHeight) * baseOrthographicSize);
        camera.orthographicSize = Mathf.Max(targetSize, baseOrthographicSize);
    }
}

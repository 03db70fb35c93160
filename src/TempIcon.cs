/*
 * Holds one Image and swaps its sprite for a spawned icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempIcon : MonoBehaviour
{
    public Image Img;

    public void SetImage(Sprite _Sprite)
    { 
        Img.sprite = _Sprite;
    }
}

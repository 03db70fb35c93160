/*
 * Shows one body-part sprite; Init must run first to find the ImageLibrary that SetSkin reads by
 * Type and index.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour
{
    public int Type;
    public int Index;
    public string Name;
    public ImageLibrary Image_Library;
    public SpriteRenderer Skin;

    public void Init()
    {
        Image_Library = FindObjectOfType<ImageLibrary>();

        Name = gameObject.name;
    }

    public void SetSkin(int _Index)
    {
        Index = _Index;
        SetSkin(Image_Library.GetSkinImg(Type, _Index));
    }
    public void SetSkin(Sprite _Img)
    {
        Skin.sprite = _Img;
    }
}

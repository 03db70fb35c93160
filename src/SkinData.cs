/*
 * Serializable pairing of a type name with skin and icon sprite atlases.
 */
using UnityEngine;
using UnityEngine.U2D;
[System.Serializable]
public class SkinData
{
    public string Type;
    public SpriteAtlas Skin_Library;
    public SpriteAtlas Icon_Library;
}

/*
 * On start it erases all saved PlayerPrefs and ObscuredPrefs, so every saved value starts from
 * defaults.
 */
using UnityEngine;
using UnityEngine.U2D;

public class TEST : MonoBehaviour
{
    public SpriteAtlas Sprite_Atlas;
    public SpriteAtlas Test;
    public SpriteRenderer Img;

    private void Start()
    { 
        PlayerPrefs.DeleteAll();
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteAll();
    }
    
}

/*
 * Builds a per-category catalogue of clothing sprites and icons. SetSkinData must run first: it
 * fills SkinData_List with one entry per short code, and every other method indexes that list by
 * the position shared with the three parallel 18-entry name arrays. SetSkinIcon_Library attaches
 * icon atlases by name. SetOverLibrary, run from LoadData, lists each category's sprite indexes
 * from its Skin_Library. The getters turn a category and a zero-based index into a sprite name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class ImageLibrary : SingletonClass
{
    public LoadAssetBundle LoadAsset_Bundle;

    public Sprite underwear;
    public Sprite panties;

    /// <summary>
    /// Matched against icon atlas names after an "icon_" prefix.
    /// </summary>
    public string[] SkinType_Name_Arr = new string[] { "accessories", "eyebrow", "hair", "glasses", "mask", "eyes", "mouth", "ear", "hand", "coat", "necklace", "colthes", "pants", "shoes", "body", "hairback", "back", "background" };
    string[] SkinType_Arr = new string[] { "a", "eb", "h", "g", "mm", "e", "m", "ea", "ha", "co", "n", "c", "p", "s", "b", "hb", "bk", "bg" };
    public string[] SkinName = new string[] { "飾品", "眉毛", "頭髮", "眼鏡", "口罩", "眼睛", "嘴巴", "耳朵", "手", "外套", "項鍊", "衣服", "褲子", "襪子", "身體", "髮後", "背後飾品", "背景" };

    public List<SkinData> SkinData_List = new List<SkinData>();

    public List<Over_SkinData> All_SkinData_List = new List<Over_SkinData>();

    public override void LoadData(UnityEngine.Events.UnityAction _Action)
    {
        base.LoadData(_Action);
        // Runs before IsLoaded is set and m_Event fires, so listeners find All_SkinData_List
        // already filled.
        SetOverLibrary();
        IsLoaded = true;
        m_Event.Invoke();
    }

    public void SetOverLibrary()
    {
        // 取得各分類數量
        for (int i = 0; i < SkinData_List.Count; i++)
        {
            // 新增該分類索引
            All_SkinData_List.Add(new Over_SkinData());

            // 設定類型
            All_SkinData_List[i].Type = i;
            //設定分類名稱
            All_SkinData_List[i].Name = SkinName[i];
            //設定總數
            for (int j = 0; j < SkinData_List[i].Skin_Library.spriteCount; j++)
            {
                // An atlas of 3 sprites yields indexes [0, 1, 2]. Writing at position i assumes
                // All_SkinData_List was empty on entry.
                All_SkinData_List[i].Over_Library.Add(j);
            }
        }
    }

    /// <summary>
    /// 將圖示存進圖庫
    /// </summary>
    /// <param name="_Image_Arr"></param>
    public void SetSkinIcon_Library(SpriteAtlas[] _Image_Arr)
    {
        // 對取得的圖片資源進行分類
        for (int Atlas_Index = 0; Atlas_Index < _Image_Arr.Length; Atlas_Index++)
        {
            // For example, an atlas named "icon_hair" goes to entry 2.
            for (int SkinType_Name_Index = 0; SkinType_Name_Index < SkinType_Name_Arr.Length; SkinType_Name_Index++)
            {
                // 將字串以 "icon_" 開頭
                string fileName = "icon_" + SkinType_Name_Arr[SkinType_Name_Index];

                // 找到對應的Icon_Library
                if (_Image_Arr[Atlas_Index].name == fileName)
                {
                    // 進行圖片資源分類
                    SkinData_List[SkinType_Name_Index].Icon_Library = _Image_Arr[Atlas_Index];
                    // Each atlas fills one category at most; atlases matching no name are skipped.
                    break;
                }
            }
        }

        // Fires even when no atlas matched.
        IsLoaded = true;
        m_Event.Invoke();
    }

    /// <summary>
    /// 初始化分類
    /// </summary>
    public void SetSkinData()
    {
        // 初始化Skin_Library 資料
        for (int skin_type_index = 0; skin_type_index < SkinType_Arr.Length; skin_type_index++)
        {
            // A second call appends 18 more entries, while the lookups elsewhere still use the
            // first 18.
            SkinData_List.Add(new SkinData());
            SkinData_List[skin_type_index].Type = SkinType_Arr[skin_type_index];
        }
    }

    /// <summary>
    /// 取得衣服圖片資源
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="_Index"></param>
    /// <returns></returns>
    public Sprite GetSkinImg(int _Type, int _Index)
    {
        // 編號補足三位數
        string type_index = (_Index + 1).ToString("000");
        // 回傳該物
        return SkinData_List[_Type].Skin_Library.GetSprite(SkinType_Arr[_Type] + "_" + type_index);

    }

    /// <summary>
    /// 回傳衣服圖示
    /// </summary>
    /// <param name="_Type"></param>
    /// <param name="_Index"></param>
    /// <returns></returns>
    public Sprite GetSkinIcon(int _Type, int _Index)
    {
        // Hair Back
        if (_Type == (int)SkinList.髮後)
            _Type = (int)SkinList.頭髮;

        // 編號字串化
        string Index_Name = (_Index + 1).ToString();
        // Gives the same padding as format "000": 7 becomes "007", and numbers of three or more
        // digits stay as they are.
        switch (Index_Name.Length)
        {
            case 1:
                Index_Name = "00" + Index_Name;
                break;
            case 2:
                Index_Name = "0" + Index_Name;
                break;
        }

        // Example: type 5, index 11 gives "icon_e_012". For hair back, the remapped type supplies
        // both the hair atlas and the "h" prefix.
        return SkinData_List[_Type].Icon_Library.GetSprite("icon_" + SkinType_Arr[_Type] + "_" + Index_Name);
    }
}

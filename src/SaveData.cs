/*
 * Plain data that SavePage adds to its list and serializes through LitJson's JsonMapper.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 一套保存的造型：每個部位的類別、服裝編號與方向，三個清單以部位索引對齊。
/// </summary>
[Serializable]
public class SaveData
{
    public List<int> Type_List = new List<int>();
    public List<int> Skin_List = new List<int>();
    public List<int> Dir_List = new List<int>();
}

/*
 * At Start, loads box level and health rows from a JSON TextAsset into BoxData_List using LitJson.
 * The JSON keys must match the field names level and health.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
[System.Serializable]
// 寶箱生命值數據類
public class BoxHPData
{
    public int level; // 寶箱的等級
    public int health; // 寶箱的生命值
}
public class BoxDataControl : MonoBehaviour
{
    // 本地數據控制
    public LocalData Local_Data;

    public TextAsset Json_txt; // 用於存儲寶箱數據的JSON文件
    public List<BoxHPData> BoxData_List = new List<BoxHPData>(); // 存儲所有寶箱數據的列表


    void Start()
    {
        //初始化寶箱數據
        BoxData_List = JsonMapper.ToObject<List<BoxHPData>>(Json_txt.text); // 從JSON文本中解析出寶箱數據列表

        Local_Data = FindObjectOfType<LocalData>();
    }

}

using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The saved-outfits page. The whole list is kept as Json under PlayerPrefs "SaveData_List"; each
/// outfit is shown by one SaveDataObj made from the prefab.
/// </summary>
public class SavePage : MonoBehaviour
{
    public SysDialog Sys_Dialog;
    public GameObject SaveDataObj_Prefab;
    public Transform Group;
    public List<SaveData> SaveData_List = new List<SaveData>();

    private PlayerSkinControl PlayerSkin_Control;
    private bool IsLoaded;

    public void ShowPage()
    {
        PlayerSkin_Control = FindObjectOfType<PlayerSkinControl>();
        gameObject.SetActive(true);
        // The slots are made on the first show only.
        if (IsLoaded)
        {
            return;
        }
        IsLoaded = true;
        string m_Json = PlayerPrefs.GetString("SaveData_List");
        if (m_Json.Length > 0)
        {
            SaveData_List = JsonMapper.ToObject<List<SaveData>>(m_Json);
        }
        for (int i = 0; i < SaveData_List.Count; i++)
        {
            SpawnSaveDataObj(SaveData_List[i]);
        }
    }

    //保存目前造型
    public void SaveOutfit()
    {
        SaveData m_Data = PlayerSkin_Control.ChangeToData();
        SaveData_List.Add(m_Data);
        Save();
        SpawnSaveDataObj(m_Data).AddEffect();
    }

    private SaveDataObj SpawnSaveDataObj(SaveData _Data)
    {
        GameObject m_Obj = Instantiate(SaveDataObj_Prefab);
        m_Obj.transform.SetParent(Group);
        m_Obj.transform.localScale = Vector3.one;
        SaveDataObj m_SaveDataObj = m_Obj.GetComponent<SaveDataObj>();
        m_SaveDataObj.Init(this);
        m_SaveDataObj.SetData(_Data);
        return m_SaveDataObj;
    }

    public SysDialog GetSys_Dialog()
    {
        return Sys_Dialog;
    }

    public void ApplySkin(SaveData _Data)
    {
        PlayerSkin_Control.SetCurSkin(_Data);
        // The menu reopens its first tab with the loaded piece selected.
        FindObjectOfType<SkinMenu>().SetAllSkin();
    }

    public void RemoveData(SaveData _Data)
    {
        SaveData_List.Remove(_Data);
        Save();
    }

    private void Save()
    {
        PlayerPrefs.SetString("SaveData_List", JsonMapper.ToJson(SaveData_List));
    }
}

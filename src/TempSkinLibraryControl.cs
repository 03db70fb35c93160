/*
 * Spawns icon prefabs under Target and keeps them ordered so the newest icon comes first.
 */
using System.Collections.Generic;
using UnityEngine;

public class TempSkinLibraryControl : MonoBehaviour
{
    public List<GameObject> TempIcon_List = new List<GameObject>();
    public GameObject Prefab;
    public Transform Target;

    public void AddTempSkin(Sprite _Icon)
    { 
        GameObject temp_obj = Instantiate(Prefab);
        temp_obj.transform.SetParent(Target);
        // The scale is reset because reparenting can change it.
        temp_obj.transform.localScale = new Vector3(1,1,1);
        temp_obj.GetComponent<TempIcon>().SetImage(_Icon);
        TempIcon_List.Add(temp_obj);
        ResetList();
    }

    /// <summary>
    /// SetParent moves a child to the end. Detaching every icon and then reattaching them from last
    /// to first puts the newest icon at the front. With fewer than two icons there is nothing to
    /// reorder.
    /// </summary>
    public void ResetList()
    { 
        if(TempIcon_List.Count < 2) return;

        for (int i = 0; i < TempIcon_List.Count; i++)
        {
            print("A:" + i);
            TempIcon_List[i].transform.SetParent(null);
        }
        for (int i = TempIcon_List.Count - 1; i >= 0; i--)
        {
            print("B:" + i);
            TempIcon_List[i].transform.SetParent(Target);
            TempIcon_List[i].transform.localScale = new Vector3(1, 1, 1);
        }
    }
}

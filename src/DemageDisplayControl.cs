/*
 * Pools floating damage numbers. SpawnDeamgeDisplay reuses the first inactive DeamgeDisplayObj, or
 * instantiates the prefab and keeps it, then starts its animation with the value and crit flag.
 * Objects rejoin the pool by deactivating themselves when their fade ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class DemageDisplayControl : MonoBehaviour
{
    //傷害顯示的預置物件
    public GameObject DeamgeDisplay_Prefab;

    //生產傷害顯示的物件清單
    private List<DeamgeDisplayObj> DeamgeDisplayObj_List = new List<DeamgeDisplayObj>();

    public void SpawnDeamgeDisplay(int _Value,bool IsCrit)
    {
        //從清單中回收已經撥放結束的物件  
        DeamgeDisplayObj T_Obj = null;
        for (int i = 0; i < DeamgeDisplayObj_List.Count; i++)
        {
            if (DeamgeDisplayObj_List[i].gameObject.active == false)
            {
                T_Obj = DeamgeDisplayObj_List[i];
                break;
            }
        }
        //如果抓不到則產生新的
        if (T_Obj == null)
        {
            GameObject T_prefab = GameObject.Instantiate(DeamgeDisplay_Prefab);
            T_Obj = T_prefab.GetComponent<DeamgeDisplayObj>();
            DeamgeDisplayObj_List.Add(T_Obj);
        }
        T_Obj.SetDeamgeDisplay(_Value,IsCrit);
    }
}

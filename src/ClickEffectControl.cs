/*
 * Pools click effects. GetEffect reuses an inactive pooled object or instantiates Effect_Prefab
 * and adds it to the list, then places and shows the effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickEffectControl : MonoBehaviour
{
    public GameObject Effect_Prefab;

    //用來保存單位
    public List<ClickEffectObj> Effect_List = new List<ClickEffectObj>();
    void Start()
    {
        
    }
    void Update()
    {
        
    }

    public void GetEffect(Vector3 _Pos)
    {
        GameObject T_Effect = null ;
        for(int i = 0; i < Effect_List.Count; i++)
        {
            // The loop has no break, so the last inactive entry in the list is picked.
            if(Effect_List[i].gameObject.active == false)
            {
                //抓取隱藏物件
                T_Effect =  Effect_List[i].gameObject;
            }
        }
        
        if(T_Effect == null)
        {
            T_Effect = GameObject.Instantiate(Effect_Prefab);
            // An effect becomes reusable once it is deactivated, as ClickEffectObj.Hide does.
            ClickEffectObj _Obj = T_Effect.GetComponent<ClickEffectObj>();
            Effect_List.Add(_Obj);
        }


        T_Effect.transform.position = _Pos;
        T_Effect.SetActive(true);
    }
}

/*
 * Keeps the character's layered look in step with LocalData. Skin_Arr and
 * LocalData.m_SkinData_List share one index per body part. Each method that picks a skin or flips
 * a part updates the PlayerSkin object, writes the stored entry, and saves it with
 * Save_m_SkinData. Init must run before any other method, because it is where Local_Data is looked
 * up. The object also slides between two fixed positions: Open or Close sets the end points and
 * enables the component, and Update moves it until the slide ends, then disables itself.
 * ChangeToData copies the stored state into a SaveData, and SetCurSkin applies one back.
 */
using UnityEngine;

public class PlayerSkinControl : MonoBehaviour
{
    /// <summary>
    /// The part index that the parameterless SetMirror flips. SkinTag sets it to the first part
    /// index of the tag that was clicked.
    /// </summary>
    public int Cur_Index;
    private LocalData Local_Data;
    public PlayerSkin[] Skin_Arr;
    private int[] SkinType_Arr = new int[23] {0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 8, 9, 10 ,11, 12, 13,14 ,15 ,16,16 ,16 , 17 };

    /// <summary>
    /// Fallback sprite for a clothing-type part when no skin is chosen. panties plays the same role
    /// for a trousers-type part.
    /// </summary>
    public Sprite underwear;
    public Sprite panties;

    private bool IsOpen;
    private float speed = 10f;
    private Vector3 OpenPos = new Vector3(0, 0.63f, 0);
    private Vector3 ClosePos = new Vector3(0, -0.67f, 0);

    private Vector3 StartPos;
    private Vector3 EndPos;
    /// <summary>
    /// Runs from 0 to 1 during a slide. With speed 10 it gains 10 per second, so a slide lasts
    /// about 0.1 seconds.
    /// </summary>
    private float timer;

    public void Init()
    {
        Local_Data = FindObjectOfType<LocalData>();

        for (int i = 0; i < Skin_Arr.Length; i++)
        {
            Skin_Arr[i].Init();
        }
        // Stays disabled until Open or Close sets StartPos and EndPos. Both are zero vectors at
        // this point, so an Update now would pull the object to the origin.
        this.enabled = false;
        IsOpen = true;
    }

    public void Update()
    {
        // Lerp clamps its factor to 0..1. At 60 frames per second each frame adds about 0.167, so
        // the slide takes about six frames.
        timer += Time.deltaTime * speed;
        transform.position = Vector3.Lerp(StartPos, EndPos, timer);

        if (timer >= 1)
        {
            // Snaps exactly onto the end point and stops, so no further frames move the object.
            transform.position = EndPos;
            this.enabled = false;
        }
    }

    public void Open()
    {
        timer = 0;
        StartPos = ClosePos;
        EndPos = OpenPos;
        this.enabled = true;
    }
    public void Close()
    {
        timer = 0;
        StartPos = OpenPos;
        EndPos = ClosePos;
        this.enabled = true;
    }

    /// <summary>
    /// 重設成普通造型
    /// </summary>
    /// <param name="_PlayerSkin_Index"></param>
    public void ResetMirror(int[] _PlayerSkin_Index)
    {
        // Every listed part is unflipped, stored as Dir 1 and saved. Each value must be a valid
        // index into both Skin_Arr and m_SkinData_List.
        for(int i = 0; i < _PlayerSkin_Index.Length; i++)
        {
            Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX = false;
            Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].Dir = 1;
            Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
        }

    }


    /// <summary>
    /// 設定目前造型是鏡向
    /// </summary>
    public void SetMirror()
    {
        // Toggles the flip. Dir stores -1 for flipped and 1 for normal, which is the encoding
        // SetSkin reads back.
        Skin_Arr[Cur_Index].Skin.flipX = !Skin_Arr[Cur_Index].Skin.flipX;
        Local_Data.m_SkinData_List[Cur_Index].Dir = Skin_Arr[Cur_Index].Skin.flipX == true ? -1 : 1;
        print("造型:" + Cur_Index + "_設為鏡像");
        Local_Data.Save_m_SkinData(Cur_Index);

        // Part 4 is mirrored together with part 18, and each is saved separately. Both toggle, so
        // they keep whatever relation they had before.
        if (Cur_Index == 4)
        {
            Skin_Arr[18].Skin.flipX = !Skin_Arr[18].Skin.flipX;
            Local_Data.m_SkinData_List[18].Dir = Skin_Arr[18].Skin.flipX == true ? -1 : 1;
            print("造型:" + 18 + "_設為鏡像");
            Local_Data.Save_m_SkinData(18);
        }
        
    }

    /// <summary>
    /// Each listed part toggles and saves on its own, using the same -1 or 1 encoding.
    /// </summary>
    public void SetMirror(int[] _PlayerSkin_Index)
    {
        for (int i = 0; i < _PlayerSkin_Index.Length; i++)
        {
            Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX = !Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX;
            Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].Dir = Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX == true ? -1 : 1;
            print("造型:" + _PlayerSkin_Index[i] + "_設為鏡像");
            Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
        }
    }

    /// <summary>
    /// 設定PlayerSkin的造型
    /// </summary>
    /// <param name="m_Data">存檔資料</param>
    public void SetCurSkin(SaveData m_Data)
    {
        // Loops over Skin_List.Count, so Dir_List and m_SkinData_List must be at least that long.
        // Writing m_Currnet and Dir before SetSkin(i) lets SetSkin read the loaded values.
        for (int i = 0; i < m_Data.Skin_List.Count; i++)
        {
            Local_Data.m_SkinData_List[i].m_Currnet = m_Data.Skin_List[i];
            Local_Data.m_SkinData_List[i].Dir = m_Data.Dir_List[i];
            SetSkin(i);
            Local_Data.Save_m_SkinData(i);
        }

    }
    /// <summary>
    /// 設定PlayerSkin的造型
    /// </summary>
    /// <param name="_Index">造型代號</param>
    public void SetSkin(int _Index)
    {
        // A stored skin index of 0 or more is shown with its saved flip. Otherwise the part's Type
        // picks the fallback: clothing shows underwear, trousers show panties, body uses skin 0,
        // and any other type is hidden.
        if (Local_Data.m_SkinData_List[_Index].m_Currnet > -1)
        {

            Skin_Arr[_Index].SetSkin(Local_Data.m_SkinData_List[_Index].m_Currnet);
            // Dir -1 turns into flipX true, and any other Dir value into false.
            Skin_Arr[_Index].Skin.flipX = (Local_Data.m_SkinData_List[_Index].Dir==-1) ? true : false;

            Skin_Arr[_Index].gameObject.SetActive(true);
        }
        else if (Skin_Arr[_Index].Type == (int)SkinList.衣服)
        {
            Skin_Arr[_Index].SetSkin(-1);
            Skin_Arr[_Index].SetSkin(underwear);
            Skin_Arr[_Index].gameObject.SetActive(true);
        }
        else if (Skin_Arr[_Index].Type == (int)SkinList.褲子)
        {
            Skin_Arr[_Index].SetSkin(-1);
            Skin_Arr[_Index].SetSkin(panties);
            Skin_Arr[_Index].gameObject.SetActive(true);
        }
        else if (Skin_Arr[_Index].Type == (int)SkinList.身體)
        {
            Skin_Arr[_Index].SetSkin(0);
            Skin_Arr[_Index].gameObject.SetActive(true);
        }
        else
        {
            Skin_Arr[_Index].SetSkin(-1);
            Skin_Arr[_Index].gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// 設定PlayerSkin的造型
    /// </summary>
    /// <param name="_Index">造型代號</param>
    public void SetSkin(int _Type, int _Index, int[] _PlayerSkin_Index)
    {
        // With a real skin index, every listed part gets it, keeps its stored mirror direction, is
        // shown and is saved.
        if (_Index > -1)
        {
            for(int i = 0; i < _PlayerSkin_Index.Length; i++)
            {
                print("關係範圍:" + _PlayerSkin_Index[i]);
                Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].m_Currnet = _Index;
                Skin_Arr[_PlayerSkin_Index[i]].SetSkin(_Index);
                Skin_Arr[_PlayerSkin_Index[i]].Skin.flipX = (Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].Dir == -1) ? true : false;
                Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
            }
        }
        else
        {
            for (int i = 0; i < _PlayerSkin_Index.Length; i++)
            {
                // Stores the negative index, so a later SetSkin(int) for this part takes the
                // fallback path.
                Local_Data.m_SkinData_List[_PlayerSkin_Index[i]].m_Currnet = _Index;

                //自拍
                if (_PlayerSkin_Index[i] == 17)
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(0);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else if (_PlayerSkin_Index[i] == 14)
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(-1);
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(underwear);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else if (_PlayerSkin_Index[i] == 15)
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(-1);
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(panties);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(true);
                }
                else
                {
                    Skin_Arr[_PlayerSkin_Index[i]].SetSkin(-1);
                    Skin_Arr[_PlayerSkin_Index[i]].gameObject.SetActive(false);
                }
                Local_Data.Save_m_SkinData(_PlayerSkin_Index[i]);
            }

        }

    }

    /// <summary>
    /// Builds three parallel lists with one entry per stored part, in list order. SetCurSkin reads
    /// Skin_List and Dir_List back by the same index.
    /// </summary>
    public SaveData ChangeToData()
    {
        SaveData m_Data = new SaveData();

        for (int i = 0; i < Local_Data.m_SkinData_List.Count; i++)
        {
            m_Data.Type_List.Add(Local_Data.m_SkinData_List[i].Type);
            m_Data.Skin_List.Add(Local_Data.m_SkinData_List[i].m_Currnet);
            m_Data.Dir_List.Add(Local_Data.m_SkinData_List[i].Dir);
        }
        return m_Data;
    }
}

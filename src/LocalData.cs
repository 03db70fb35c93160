/*
 * Keeps the player's wardrobe for 23 body slots, plus each clothing category's pool of pieces not
 * yet owned. Loading is a chain of coroutines. Each slot is read from ObscuredPrefs, or seeded
 * with starter pieces, after a short wait. Then a first-run path or a save-version check (with a
 * one-time slot migration) fills Over_SkinData_List, strips owned and donate-only pieces, and
 * builds Type_List before setting IsLoaded and invoking m_Event. After that, AddSkin,
 * RandomGetSkin and the progress methods read and change these lists, saving each changed slot as
 * JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Events;
using System;
using LitJson;

public class LocalData : SingletonClass
{
    /// <summary>
    /// Maps each of the 23 slots to its category; categories 0, 8 and 16 span slots 0–2, 10–11 and
    /// 19–21, so slot and category numbers differ for every slot but 0.
    /// </summary>
    private int[] SkinType_Arr = new int[23] { 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 8, 9, 10, 11, 12, 13, 14, 15, 16, 16, 16, 17 };
    /// <summary>
    /// Indexed by category number (the values in SkinType_Arr), not by slot.
    /// </summary>
    private string[] SkinName = new string[18] { "飾品", "眉毛", "頭髮", "眼鏡", "口罩", "眼睛", "嘴巴", "耳朵", "手", "外套", "項鍊", "衣服", "褲子", "襪子", "身體", "髮後", "背後飾品", "背景" };
    /// <summary>
    /// One entry per slot in SkinType_Arr order; AddSkin gives a new piece to every slot of its
    /// category, so such slots each carry the same grants.
    /// </summary>
    public List<m_SkinData> m_SkinData_List = new List<m_SkinData>();
    /// <summary>
    /// Per category, the piece numbers not yet owned; it is assigned from
    /// Image_Library.All_SkinData_List, so it is the same list object and removals here also change
    /// that list.
    /// </summary>
    public List<Over_SkinData> Over_SkinData_List = new List<Over_SkinData>();
    /// <summary>
    /// Categories that still have unowned pieces, drawn from by RandomGetSkin; SkinList.髮後 is
    /// always removed.
    /// </summary>
    public List<int> Type_List = new List<int>();
    /// <summary>
    /// New-layout slots built by the migration before they replace m_SkinData_List entries.
    /// </summary>
    List<m_SkinData> TempData_List = new List<m_SkinData>();

    public bool IsTest;

    public bool IsFrist;

    public ObscuredInt Buff_Item;
    public ImageLibrary Image_Library;
    /// <summary>
    /// Save format read from PlayerPrefs; a value other than CurVersion starts VersionUpdate.
    /// </summary>
    int SaveVersion;
    int CurVersion = 1;
    /// <summary>
    /// Owned, unowned and total piece counts for GetProgress.
    /// </summary>
    public int CurValue, OverValue, AllValue;
    public override void LoadData(UnityAction _Action)
    {
        base.LoadData(_Action);
        Init();
    }
    public void Init()
    {
        Buff_Item = ObscuredPrefs.GetInt("Buff_Item");
        // Placeholders come first so the coroutine and SetFirstData can assign by slot index.
        for (int a = 0; a < SkinType_Arr.Length; a++)
        {
            m_SkinData_List.Add(new m_SkinData());
        }
        StartCoroutine(LoadAll_m_SkinData(0));
    }
    /// <summary>
    /// Loads slot i, then restarts itself for i + 1, each after a 0.01 s wait; after the last slot
    /// it takes the first-run or version-check path.
    /// </summary>
    IEnumerator LoadAll_m_SkinData(int i)
    {
        yield return new WaitForSeconds(0.01f);
        m_SkinData_List[i] = Get_m_SkinData(i);
        m_SkinData_List[i].Type = SkinType_Arr[i];
        // Any stored Dir above -1, including the default 0 of new data, becomes 1; anything else
        // becomes -1.
        m_SkinData_List[i].Dir = m_SkinData_List[i].Dir > -1 ? 1 : -1;
        m_SkinData_List[i].TypeName = SkinName[SkinType_Arr[i]];
        i++;
        if (i < m_SkinData_List.Count)
        {
            StartCoroutine(LoadAll_m_SkinData(i));
        }
        else
        {
            // The key reads 0 until SetType_List completes a full load, so an interrupted first
            // load repeats this path.
            if (PlayerPrefs.GetInt("IsFrist") == 0)
            {
                Debug.LogWarning("初始遊玩");
                Over_SkinData_List = Image_Library.All_SkinData_List;
                StartCoroutine(LoadAll_OverSkinData(0));
            }
            else
            {
                Debug.LogWarning("進行版本確認：" + PlayerPrefs.GetInt("IsFrist"));
                VersionCheck();
            }
        }
    }
    /// <summary>
    /// For category i, removes every piece owned by any slot of that category from its pool, then
    /// recurses with i + 1; removing a piece already gone does nothing.
    /// </summary>
    IEnumerator LoadAll_OverSkinData(int i)
    {
        yield return new WaitForSeconds(0.01f);
        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            if (m_SkinData_List[a].Type == i)
            {
                for (int b = 0; b < m_SkinData_List[a].m_Library.Count; b++)
                {
                    Over_SkinData_List[i].Over_Library.Remove(m_SkinData_List[a].m_Library[b]);
                }
            }
        }

        if (i < Over_SkinData_List.Count)
        {
            i++;
            StartCoroutine(LoadAll_OverSkinData(i));
        }
        else
        {
            // Donate-only pieces go last, so random draws never offer them whether owned or not.
            RemovDonateSkin();

            StartCoroutine(SetType_List());
        }
    }
    /// <summary>
    /// An absent int key reads as 0, which selects the version 1 migration.
    /// </summary>
    void VersionCheck()
    {
        // A save holding this string under SaveVersion counts as format 1 and is rewritten as an
        // int.
        if (PlayerPrefs.GetString("SaveVersion") == "1.0.0.5")
        {
            SaveVersion = 1;
            PlayerPrefs.SetString("SaveVersion", string.Empty);
            PlayerPrefs.SetInt("SaveVersion", SaveVersion);
            Debug.LogWarning("SaveVersion_A:" + SaveVersion);
        }
        else
        {
            SaveVersion = PlayerPrefs.GetInt("SaveVersion");
            Debug.LogWarning("SaveVersion_B:" + SaveVersion);
        }

        // Migration target: one empty slot per entry with nothing worn (m_Currnet -1), filled by
        // DataChange.
        if (SaveVersion != CurVersion)
        {
            for (int a = 0; a < m_SkinData_List.Count; a++)
            {
                m_SkinData m_Dummy = new m_SkinData();
                m_Dummy.m_Currnet = -1;
                TempData_List.Add(m_Dummy);
            }
            StartCoroutine(VersionUpdate());
        }
        else
        {
            Over_SkinData_List = Image_Library.All_SkinData_List;
            StartCoroutine(LoadAll_OverSkinData(0));
        }
    }
    /// <summary>
    /// Runs one migration step per saved version after 0.1 s; only 0 has a step, so for any other
    /// value the load chain stops here.
    /// </summary>
    IEnumerator VersionUpdate()
    {
        yield return new WaitForSeconds(0.1f);
        switch (SaveVersion)
        {
            case 0:
                Verison1();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// List fields are copied by reference, so the new slot shares them with the old entry.
    /// </summary>
    public void DataChange(int _Cur, int _Tar)
    {
        TempData_List[_Tar].IsNew = m_SkinData_List[_Cur].IsNew;
        TempData_List[_Tar].Dir = m_SkinData_List[_Cur].Dir;
        TempData_List[_Tar].IsNew_List = m_SkinData_List[_Cur].IsNew_List;
        TempData_List[_Tar].m_Currnet = m_SkinData_List[_Cur].m_Currnet;
        TempData_List[_Tar].m_Library = m_SkinData_List[_Cur].m_Library;
    }
    /// <summary>
    /// Must run only after every DataChange, since those read old entries by their old slot
    /// numbers.
    /// </summary>
    public void DatacOver(int _Index)
    {
        TempData_List[_Index].Type = SkinType_Arr[_Index];
        TempData_List[_Index].TypeName = SkinName[TempData_List[_Index].Type];
        m_SkinData_List[_Index] = TempData_List[_Index];
    }
    /// <summary>
    /// Moves piece A_Index of category A_Type to B_Index of category B_Type. The nth slot of A
    /// pairs with the nth slot of B; where B has fewer slots, the piece is worn in B's last slot.
    /// </summary>
    public void SkinDataChange(int A_Type,int A_Index,int B_Type,int B_Index)
    {
        List<int> A_Skin_List = new List<int>();
        List<int> B_Skin_List = new List<int>();

        bool IsGetSkin = false;
        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            if (m_SkinData_List[a].Type == A_Type)
            {
                A_Skin_List.Add(a);
            }
        }
        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            if (m_SkinData_List[a].Type == B_Type)
            {
                B_Skin_List.Add(a);
            }
        }
        for (int a = 0; a < A_Skin_List.Count; a++)
        {
            for (int b = 0; b < m_SkinData_List[A_Skin_List[a]].m_Library.Count; b++)
            {
                if (m_SkinData_List[A_Skin_List[a]].m_Library[b] == A_Index)
                {
                    IsGetSkin = true;
                    if (m_SkinData_List[A_Skin_List[a]].m_Currnet == A_Index)
                    {
                        m_SkinData_List[A_Skin_List[a]].m_Currnet = -1;
                        // Example: SkinDataChange(0, 3, 10, 0) with slot 2 wearing piece 3;
                        // category 10 has only slot 13, so min(2, 0) = 0 and slot 13 now wears
                        // piece 0.
                        m_SkinData_List[B_Skin_List[Mathf.Min(a, B_Skin_List.Count - 1)]].m_Currnet = B_Index;
                    }
                    m_SkinData_List[A_Skin_List[a]].m_Library.Remove(A_Index);
                }
            }
        }

        // The new piece goes to every B slot only if some A slot owned the old one.
        if (IsGetSkin)
        {
            for (int a = 0; a < B_Skin_List.Count; a++)
            {
                m_SkinData_List[B_Skin_List[a]].m_Library.Add(B_Index);
            }
        }

    }
    /// <summary>
    /// Old slots 0–8 keep their places and old slots 9–18 move to 12 and 14–22, while new slots
    /// 9–11 and 13 start empty.
    /// </summary>
    public void Verison1()
    {
        DataChange(0, 0);
        DataChange(1, 1);
        DataChange(2, 2);
        DataChange(3, 3);
        DataChange(4, 4);
        DataChange(5, 5);
        DataChange(6, 6);
        DataChange(7, 7);
        DataChange(8, 8);
        DataChange(9, 12);
        DataChange(10, 14);
        DataChange(11, 15);
        DataChange(12, 16);
        DataChange(13, 17);
        DataChange(14, 18);
        DataChange(15, 19);
        DataChange(16, 20);
        DataChange(17, 21);
        DataChange(18, 22);

        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            DatacOver(a);
        }
        // Order matters: piece 3 leaves category 0 before piece 4 is renumbered to 3; reversed,
        // the renumbered piece would be moved again.
        SkinDataChange(0, 3, 10, 0);
        SkinDataChange(0, 4, 0, 3);
        SkinDataChange(0, 5, 0, 4);
        SkinDataChange(0, 6, 0, 5);
        SkinDataChange(0, 7, 10, 1);
        SkinDataChange(0, 8, 10, 2);
        SkinDataChange(0, 9, 0, 6);
        SkinDataChange(0, 10, 0, 7);
        SkinDataChange(0, 11, 0, 8);
        SkinDataChange(0, 12, 0, 9);
        SkinDataChange(0, 13, 0, 10);
        SkinDataChange(0, 14, 0, 11);
        SkinDataChange(0, 15, 0, 12);
        SkinDataChange(0, 16, 0, 13);
        SkinDataChange(0, 17, 0, 14);
        SkinDataChange(0, 18, 10, 3);
        SkinDataChange(0, 19, 10, 4);
        SkinDataChange(0, 20, 0, 15);
        SkinDataChange(0, 21, 0, 16);
        SkinDataChange(0, 22, 0, 17);
        SkinDataChange(0, 23, 0, 18);
        SkinDataChange(0, 24, 8, 0);
        SkinDataChange(0, 25, 0, 19);
        SaveVersion = 1;
        PlayerPrefs.SetInt("SaveVersion", SaveVersion);
        if (SaveVersion != CurVersion)
        {
            StartCoroutine(VersionUpdate());
            print("尋找下一個更新");
        }
        else
        {
            // Rebuilds the pools and saves every migrated slot; the save loop finishes before the
            // coroutine's first step, which waits 0.01 s.
            Over_SkinData_List = Image_Library.All_SkinData_List;
            StartCoroutine(LoadAll_OverSkinData(0));
            for (int a = 0; a < m_SkinData_List.Count; a++)
            {
                Save_m_SkinData(a);
            }
            print("更新完畢");
        }
    }
    /// <summary>
    /// Removes fixed piece numbers from several pools; SetDonateKing grants the same piece numbers.
    /// </summary>
    void RemovDonateSkin()
    {
        Over_SkinData_List[(int)SkinList.眉毛].Over_Library.Remove(15);
        Over_SkinData_List[(int)SkinList.頭髮].Over_Library.Remove(32);
        Over_SkinData_List[(int)SkinList.口罩].Over_Library.Remove(11);
        Over_SkinData_List[(int)SkinList.眼睛].Over_Library.Remove(40);
        Over_SkinData_List[(int)SkinList.嘴巴].Over_Library.Remove(29);
        Over_SkinData_List[(int)SkinList.衣服].Over_Library.Remove(59);
        Over_SkinData_List[(int)SkinList.髮後].Over_Library.Remove(32);
        Over_SkinData_List[(int)SkinList.背後飾品].Over_Library.Remove(17);
    }
    /// <summary>
    /// Persisting IsFrist and SaveVersion here makes later launches take the version-check path
    /// with a matching version.
    /// </summary>
    IEnumerator SetType_List()
    {
        yield return new WaitForSeconds(0.01f);
        for (int a = 0; a < Over_SkinData_List.Count; a++)
        {
            if (Over_SkinData_List[a].Over_Library.Count > 0)
            {
                Type_List.Add(a);
            }
        }
        Type_List.Remove((int)SkinList.髮後);
        IsLoaded = true;
        m_Event.Invoke();
        //完成初始化
        Debug.LogWarning("設定非初始");
        PlayerPrefs.SetInt("IsFrist", 1);
        PlayerPrefs.SetInt("SaveVersion", CurVersion);
    }
    /// <summary>
    /// Seeds a slot with no save: listed categories get fixed pieces and wear one of them
    /// (SkinList.眼睛 wears 2), others wear nothing (-1). The slot is stored and saved at once.
    /// </summary>
    public void SetFirstData(int _Index, m_SkinData _Data)
    {
        print("類別編號：" + SkinType_Arr[_Index] + "初始化服裝:" + SkinName[SkinType_Arr[_Index]]);
        switch (SkinType_Arr[_Index])
        {
            case (int)SkinList.眉毛:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,1,9");
                _Data.AddSkin(0);
                _Data.AddSkin(1);
                _Data.AddSkin(9);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.頭髮:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,2,12");
                _Data.AddSkin(0);
                _Data.AddSkin(2);
                _Data.AddSkin(12);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.眼睛:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了2,7,18");
                _Data.AddSkin(2);
                _Data.AddSkin(7);
                _Data.AddSkin(18);
                _Data.m_Currnet = 2;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.嘴巴:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,1,2");
                _Data.AddSkin(0);
                _Data.AddSkin(1);
                _Data.AddSkin(2);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.衣服:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,26,27");
                _Data.AddSkin(0);
                _Data.AddSkin(26);
                _Data.AddSkin(27);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.褲子:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,7,22");
                _Data.AddSkin(0);
                _Data.AddSkin(7);
                _Data.AddSkin(22);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.襪子:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,3");
                _Data.AddSkin(0);
                _Data.AddSkin(3);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.身體:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0");
                _Data.AddSkin(0);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.髮後:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0,1,12");
                _Data.AddSkin(0);
                _Data.AddSkin(1);
                _Data.AddSkin(12);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            case (int)SkinList.背景:
                Debug.LogWarning(@"類別編號：" + SkinType_Arr[_Index] + SkinName[SkinType_Arr[_Index]] + "新增了0");
                _Data.AddSkin(0);
                _Data.m_Currnet = 0;
                m_SkinData_List[_Index] = _Data;
                break;
            default:
                _Data.m_Currnet = -1;
                m_SkinData_List[_Index] = _Data;
                break;
        }
        Save_m_SkinData(_Index);
    }
    /// <summary>
    /// An empty stored string means no save, and the slot is seeded by SetFirstData, which also
    /// saves it; only slot 0 decides IsFrist.
    /// </summary>
    public m_SkinData Get_m_SkinData(int _Index)
    {
        m_SkinData m_Dummy;
        string m_Json = ObscuredPrefs.GetString("m_SkinData_" + _Index);
        if (_Index == 0)
        {
            if (m_Json.Length <= 0)
            {
                IsFrist = true;
            }
        }
        if (m_Json.Length > 0)
        {
            m_Dummy = JsonMapper.ToObject<m_SkinData>(m_Json);
        }
        else
        {
            m_Dummy = new m_SkinData();
            m_Dummy.Type = SkinType_Arr[_Index];
            SetFirstData(_Index, m_Dummy);
        }

        return m_Dummy;
    }
    /// <summary>
    /// Draws a category uniformly from Type_List, then a piece from its pool, grants it and returns
    /// "category_piece", e.g. "5_12"; with Type_List empty, Type_List[0] throws.
    /// </summary>
    public string RandomGetSkin()
    {
        int RandomType = UnityEngine.Random.Range(0, Type_List.Count);
        RandomType = Type_List[RandomType];
        if (RandomType == (int)SkinList.髮後)
        {
            RandomType = (int)SkinList.頭髮;
        }
        int RandomIndex = UnityEngine.Random.Range(0, Over_SkinData_List[RandomType].Over_Library.Count);
        RandomIndex = Over_SkinData_List[RandomType].Over_Library[RandomIndex];
        AddSkin(RandomType, RandomIndex);
        string SkinString = RandomType.ToString() + "_" + RandomIndex.ToString();
        return SkinString;
    }
    /// <summary>
    /// m_SkinData.AddSkin returns false for a piece already owned, so a repeat grant changes and
    /// saves nothing.
    /// </summary>
    public void AddSkin(int _Type, int Index)
    {
        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            if (m_SkinData_List[a].Type == _Type)
            {
                if (m_SkinData_List[a].AddSkin(Index))
                {
                    m_SkinData_List[a].IsNew = 1;
                    print("得到：" + SkinName[_Type] + "編號：" + Index);

                    // Once the pool is empty the category leaves Type_List; for later slots of the
                    // same category these removals find nothing.
                    Over_SkinData_List[_Type].Over_Library.Remove(Index);
                    if (Over_SkinData_List[_Type].Over_Library.Count == 0)
                    {
                        Type_List.Remove(_Type);
                        print(SkinName[_Type] + "拿完了");
                    }
                    Save_m_SkinData(a);
                }
            }
        }
    }
    /// <summary>
    /// Keys are per slot index ("m_SkinData_" + slot), not per category.
    /// </summary>
    public void Save_m_SkinData(int _Index)
    {
        string m_Json = JsonMapper.ToJson(m_SkinData_List[_Index]);
        ObscuredPrefs.SetString("m_SkinData_" + _Index, m_Json);
        print("部位:" + _Index + "存檔:" + m_Json);
    }
    /// <summary>
    /// Negative values subtract; the new count is saved at once.
    /// </summary>
    public void AddBuffItem(int _Value)
    {
        Buff_Item = Buff_Item + _Value;
        ObscuredPrefs.SetInt("Buff_Item", Buff_Item);
    }
    public void UseBuffItem()
    {
        Buff_Item--;
        ObscuredPrefs.SetInt("Buff_Item", Buff_Item);
    }
    public void SetDonateKing()
    {
        ObscuredPrefs.SetBool("DonateKing", true);
        AddSkin(1, 15);
        AddSkin(2, 32);
        AddSkin(4, 11);
        AddSkin(5, 40);
        AddSkin(6, 29);
        AddSkin(11, 59);
        AddSkin(15, 32);
        AddSkin(16, 17);
    }
    /// <summary>
    /// Counts owned pieces once per category by taking the first slot of categories 0, 1, 2 … in
    /// order (slots 0, 3, 4 …), skipping SkinList.髮後.
    /// </summary>
    public void SetCurValue()
    {
        CurValue = 0;
        List<m_SkinData> m_Skin = new List<m_SkinData>();

        int TypeIndex = 0;
        for (int a = 0; a < m_SkinData_List.Count; a++)
        {
            if (m_SkinData_List[a].Type == TypeIndex)
            {
                m_Skin.Add(m_SkinData_List[a]);
                TypeIndex++;
            }
        }

        for (int a = 0; a < m_Skin.Count; a++)
        {

            if (m_Skin[a].Type != (int)SkinList.髮後)
            {
                CurValue += m_Skin[a].m_Library.Count;
            }
        }
    }
    /// <summary>
    /// After loading, this list is Over_SkinData_List, so the total shrinks as pieces are granted.
    /// </summary>
    public void SetOverValue()
    {
        OverValue = 0;
        for (int a = 0; a < Image_Library.All_SkinData_List.Count; a++)
        {
            if (Image_Library.All_SkinData_List[a].Type != (int)SkinList.髮後)
            {
                OverValue += Image_Library.All_SkinData_List[a].Over_Library.Count;
            }
        }

    }
    /// <summary>
    /// Must follow SetCurValue and SetOverValue.
    /// </summary>
    public void SetAllValue()
    {
        AllValue = CurValue + OverValue;
    }
    /// <summary>
    /// E.g. CurValue 30 and OverValue 70 give AllValue 100 and 0.3; with both 0 the float division
    /// gives NaN.
    /// </summary>
    public float GetProgress()
    {
        float value = CurValue;
        float Allvalue = AllValue;
        return value / Allvalue;
    }
    /// <summary>
    /// Uses the list index as the category; _Count is read first because each AddSkin removes
    /// Over_Library[0] from this shared list, so index 0 is the next unowned piece.
    /// </summary>
    public void GetAllSkin()
    {
        for (int a = 0; a < Image_Library.All_SkinData_List.Count; a++)
        {
            int _Count = Image_Library.All_SkinData_List[a].Over_Library.Count;
            for (int b = 0; b < _Count; b++)
            {
                AddSkin(a, Image_Library.All_SkinData_List[a].Over_Library[0]);
            }
        }
        PlayerPrefs.SetInt("Tutorial", 2);
        print("取得所有衣服");
    }
}
/// <summary>
/// Saved state of one slot: owned pieces ascending, new-piece flags, the worn piece or -1, and Dir
/// as 1 or -1.
/// </summary>
[Serializable]
public class m_SkinData
{
    public List<int> m_Library = new List<int>();
    public List<int> IsNew_List = new List<int>();
    public int IsNew;
    public string TypeName;
    public int Type;
    public int m_Currnet;
    public int Dir;
    /// <summary>
    /// Returns false and changes nothing for a duplicate; otherwise adds, re-sorts ascending,
    /// records it in IsNew_List and returns true.
    /// </summary>
    public bool AddSkin(int _Index)
    {
        for (int a = 0; a < m_Library.Count; a++)
        {
            if (m_Library[a] == _Index)
            {
                return false;
            }
        }
        m_Library.Add(_Index);
        m_Library.Sort((int x, int y) =>
            {
                if (x > y)
                    return 1;
                else if (x == y)
                    return 0;
                else
                    return -1;
            });
        for (int a = 0; a < m_Library.Count; a++)
        {

        }
        IsNew_List.Add(_Index);
        return true;
    }
}
/// <summary>
/// Pool of unowned piece numbers for one category.
/// </summary>
[Serializable]
public class Over_SkinData
{
    public string Name;
    public int Type;
    public List<int> Over_Library = new List<int>();
}

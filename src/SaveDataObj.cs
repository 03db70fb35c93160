/*
 * Draws one save-slot row: a saved character built from stacked skin images, plus a pop-in scale
 * animation. The page passes itself in through Init. SetData stores the SaveData, finds the
 * ImageLibrary, fills one Image per skin slot and switches Update off. Remove and ApplySkin ask
 * for confirmation through the page's dialog, and only the Yes callback hands m_Data back to the
 * page. AddEffect shows the row and restarts the bounce that Update plays until the scale settles
 * at one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveDataObj : MonoBehaviour
{
    private SaveData m_Data;
    public Image[] Skin_Arr;
    public ImageLibrary Image_Library;
    public SavePage Save_Page;
    public Sprite Cube;
    public Transform Group;

    private float timer;
    private float Speed;
    private float targetValue;
    private float TempValue;

    private float SpeedValue = 0.7f;

    public void Remove()
    {
        Save_Page.GetSys_Dialog().SetDialog("Do you delete the file?",
            "Yes", "No",() =>
            {
                DoRemove();
            });
    }

    public void DoRemove()
    {
        gameObject.SetActive(false);
        Save_Page.RemoveData(m_Data);
    }


    public void Update()
    {
        // The timer is never reset between swings, so Speed grows faster each segment and later
        // swings finish in fewer frames.
        timer += Time.deltaTime;
        Speed += timer * SpeedValue;
        // Vector3.Lerp clamps t, so a Speed above 1 on the last frame of a swing lands exactly on
        // targetValue.
        Group.transform.localScale = Vector3.Lerp(Vector3.one * TempValue, Vector3.one*targetValue, Speed);
        if (Speed >= 1)
        {
            Speed = 0;
            TempValue = targetValue;
            // Each new target lands on the other side of 1, at the previous offset divided by
            // 1.65: 1.25, then about 0.85, 1.09, 0.94 and 1.03.
            targetValue = 1+(1-targetValue) / 1.65f;

            // With AddEffect's starting values, the next target of about 1.03 is within 0.05 after
            // the fourth swing, so the scale snaps to one and Update stops.
            if (Mathf.Abs(1-targetValue) < 0.05f)
            {
                Group.transform.localScale = Vector3.one;
                this.enabled = false;
            }
        }

    }

    public void Init(SavePage _SavePage)
    {
        Save_Page = _SavePage;
    }

    public void AddEffect()
    {
        gameObject.SetActive(true);
        this.enabled = true;
        Group.transform.localScale = Vector3.zero;
        TempValue = 1;
        // Starts the first swing from 1 toward 1.25.
        targetValue = 1.25f;
        timer = 0;
        Speed = 0;
    }

    public void SetData(SaveData _Data)
    {
        Image_Library = FindObjectOfType<ImageLibrary>();
        m_Data = _Data;
        // Type_List and Dir_List are read at the same index as Skin_List, and Skin_Arr needs at
        // least as many entries as Skin_List.
        for (int i = 0; i < _Data.Skin_List.Count; i++)
        {
            SetSkin(i,m_Data.Skin_List[i]);
        }
        // Rows loaded this way stay still; only AddEffect turns the animation on.
        this.enabled = false;

    }

    public void ApplySkin()
    {
        Save_Page.GetSys_Dialog().SetDialog("Do you want to Load it?",
        "Yes", "No", () =>
        {
            DoApplySkin();
        });
    }

    public void DoApplySkin()
    {
        Save_Page.ApplySkin(m_Data);
        Save_Page.gameObject.SetActive(false);
    }

    public void SetSkin(int _TypeIndex,int _Index)
    {
   
        
        // A negative index means no skin was chosen. The SkinList.身體, 衣服, 褲子 and 背景 slots then get
        // fallback sprites, and any other slot is hidden.
        if (_Index > -1)
        {
            Skin_Arr[_TypeIndex].sprite = Image_Library.GetSkinImg(m_Data.Type_List[_TypeIndex], _Index);
            // A Dir_List value of -1 mirrors the image horizontally. The fallback branches leave
            // whatever x scale the image already had.
            Skin_Arr[_TypeIndex].transform.localScale = new Vector3(m_Data.Dir_List[_TypeIndex], 1, 1);
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else if (m_Data.Type_List[_TypeIndex] == (int)SkinList.身體)
        {
            Skin_Arr[_TypeIndex].sprite = Image_Library.GetSkinImg(m_Data.Type_List[_TypeIndex],0);
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else if (m_Data.Type_List[_TypeIndex] == (int)SkinList.衣服)
        {
            Skin_Arr[_TypeIndex].sprite = Image_Library.underwear;
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else if (m_Data.Type_List[_TypeIndex] == (int)SkinList.褲子)
        {
            Skin_Arr[_TypeIndex].sprite = Image_Library.panties;
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else if (m_Data.Type_List[_TypeIndex] == (int)SkinList.背景)
        {
            Skin_Arr[_TypeIndex].sprite = Cube;
            Skin_Arr[_TypeIndex].enabled = true;
            Skin_Arr[_TypeIndex].gameObject.SetActive(true);
        }
        else
        {
            Skin_Arr[_TypeIndex].gameObject.SetActive(false);
        }

    }

  
}

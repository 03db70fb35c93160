/*
 * Survives scene loads and loads each SingletonClass in SingLeton_List in turn: each LoadData gets
 * NextLoad as its callback, which advances Current_Index and starts the next after 0.1 s.
 * IsLoadOver turns true once Current_Index reaches the count, at once for an empty list. Frame
 * rate is 60 while focused and unpaused, 0 otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SingletonObject : MonoBehaviour
{
    public int All_Index;
    public int Current_Index;
    public List<SingletonClass> SingLeton_List = new List<SingletonClass>();

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
    }
    private void Start()
    {
        All_Index = SingLeton_List.Count;
        Current_Index = 0;
        if (All_Index == 0)
        {
            return;
        }

        SingLeton_List[Current_Index].LoadData(NextLoad);
    }

    public void NextLoad()
    {
        // Each loader must call NextLoad exactly once, or the index skips or stalls.
        Current_Index++;
        if (Current_Index < All_Index)
        {
            StartCoroutine(LoadData());
        }
        else
        {
            print("載入完成");
        }
    }
    IEnumerator LoadData()
    {
        yield return new WaitForSeconds(0.1f);
        SingLeton_List[Current_Index].LoadData(NextLoad);
    }
    public bool IsLoadOver()
    {
        return Current_Index == All_Index;
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            Application.targetFrameRate = 60;
        }
        else
        {
            Application.targetFrameRate = 0;
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Application.targetFrameRate = 0;
        }
        else
        {
            Application.targetFrameRate = 60;
        }
    }
}

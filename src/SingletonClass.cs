/*
 * Base component whose LoadData replaces every earlier listener on m_Event with the given action.
 */
using UnityEngine;
using UnityEngine.Events;

public class SingletonClass : MonoBehaviour
{
    public UnityEvent m_Event;
    public bool IsLoaded=false;
    public virtual void LoadData(UnityAction _Action)
    {
        m_Event.RemoveAllListeners();
        m_Event.AddListener(_Action);
    }
   
}

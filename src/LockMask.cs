/*
 * Flips IsLock and shows the object only while IsLock is true.
 */
using UnityEngine;
public class LockMask : MonoBehaviour 
{
    public bool IsLock;
    public void ChangeLockStatus()
    {
        IsLock = !IsLock;
        gameObject.SetActive(IsLock);
    }
}

/*
 * Deactivating the object makes it available for reuse by ClickEffectControl.
 */
using UnityEngine;

public class ClickEffectObj : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

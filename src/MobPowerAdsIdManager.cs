using UnityEngine;

/// <summary>
/// Holds MobPower's app id and starts the SDK. MobPowerManager calls onSDKInitSuccessed_Event once
/// the SDK is up, and only then is the video manager initialised.
/// </summary>
public class MobPowerAdsIdManager : MonoBehaviour
{
    public string AppId;

    private void Start()
    {
        MobPower.init(AppId);
    }

    public void onSDKInitSuccessed_Event()
    {
        FindObjectOfType<MobPowerVideoManager>().Init();
    }
}

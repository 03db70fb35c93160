/*
 * Animates a full-screen Image's fillAmount for scene transitions. FadeOut fills it from 0 to 1
 * and then loads SceneName, and while a fade is running, further FadeOut or FadeIn calls return
 * early.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SceneFadeEffect : MonoBehaviour
{
    private Image Mask;

    private float timer;
    public string SceneName;
    private float startValue;
    private float targetValue;
    private bool IsFadeOut;
    private void Awake()
    {
        Mask = GetComponent<Image>();
        timer = 0;
        FadeIn();
    }
    private void Update()
    {
        // timer grows by 0.1 per frame, not per second, so each fade spans ten Update frames
        // whatever the frame time.
        timer += 0.1f;
        Mask.fillAmount = Mathf.Lerp(startValue, targetValue, timer);
        if (timer >= 1)
        {
            // Disabling ends the fade, and only a fade-out goes on to load the scene.
            enabled = false;
            if (IsFadeOut)
            {
                ChangeScene();
            }

        }
    }
    public void FadeOut()
    {
        if (enabled)
        {
            return;
        }
        Mask.fillOrigin = 1;
        enabled = true;
        IsFadeOut = true;
        timer = 0;
        startValue = 0;
        targetValue = 1;
    }

    private void FadeIn()
    {
        if (enabled)
        {
            return;
        }
        Mask.fillOrigin = 0;
        enabled = true;
        IsFadeOut = false;
        timer = 0;
        startValue = 1;
        targetValue = 0;
    }
    private void ChangeScene()
    {
        SceneManager.LoadScene(SceneName);

    }
}

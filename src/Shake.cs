using UnityEngine;

/// <summary>
/// Shakes Target along x, halving the strength every frame until it falls below 0.25, then puts
/// Target back where it was.
/// </summary>
public class Shake : MonoBehaviour
{

    public float shake;
    public GameObject Target;

    public bool shakeSwitch;
    public Vector3 original_Pos = new Vector3();

    // Start is called before the first frame update
    void Start()
    {
        original_Pos = Target.transform.localPosition;
    }

    public void ShakePlay(float Value)
    {
        shake = Value;
        shakeSwitch = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (shakeSwitch)
        {
            // The offset ranges from -shake to shake around Target's own position.
            Target.transform.localPosition = new Vector3(original_Pos.x + Random.Range(-shake, shake), original_Pos.y, original_Pos.z);
            shake = shake / 2;
            if (shake < 0.25f)
            {
                shake = 0f;
                shakeSwitch = false;
                Target.transform.localPosition = original_Pos;
            }
        }
    }
}

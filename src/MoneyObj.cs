/*
 * Reusable floating coin: SetMoneyObj places it at a random x, and Update raises it 1.5 units
 * while fading it out, then switches it off.
 */
using System;
using UnityEngine;

public class MoneyObj : MonoBehaviour
{
    public SpriteRenderer Img;

    public Sprite[] Img_Library;
    private float Timer;
    private float Speed;

    private Vector3 StartPos;
    private Vector3 EndPos;
    public void Update()
    {
        // Step starts at 0.15 minus frame time and floors at 0.03 per frame, so at 60 fps the trip
        // takes about 21 frames.
        Speed -= Time.deltaTime;
        Speed = Mathf.Clamp(Speed, 0.03f, 1.00f);
        Timer += Speed;
        transform.position = Vector3.Lerp(StartPos, EndPos, Timer);
        Img.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), Timer);
        if (Timer >= 1)
        {
            enabled = false;
            gameObject.SetActive(false);
        }
    }
    public void SetMoneyObj(int _Index)
    {
        enabled = true;
        gameObject.SetActive(true);
        Img.sprite = Img_Library[_Index];
        Timer = 0;
        Speed = 0.15f;
        StartPos = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0.5f, -0.1f);
        EndPos = StartPos + new Vector3(0, 1.5f, 0);

        transform.position = StartPos;
        Img.color = new Color(1, 1, 1, 1);
    }
}

/*
 * Every 0.1 seconds, this redraws a jagged lightning line: it sets positions 0–9 at x = 0…9, each
 * with a random z offset between −0.5 and 0.5.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class LightningController : MonoBehaviour
{
    public float LightTimer;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!(LightTimer >= Time.time))
        {
            // The LineRenderer must have at least 10 positions for the indices 0 to 9.
            LineRenderer lineRenderer = (LineRenderer)transform.GetComponent(typeof(LineRenderer));
            for (int i = 0; i < 10; i++)
            {
                Vector3 position = new Vector3(i, 0f, UnityEngine.Random.Range(-0.5f, 0.5f));
                lineRenderer.SetPosition(i, position);
            }

            LightTimer = Time.time + 0.1f;
        }
    }

    public virtual void Main()
    {
    }
}

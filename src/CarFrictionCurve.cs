/*
 * Serializable holder for four float friction settings with defaults, editable in Unity's
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class CarFrictionCurve
{
    public float driftSlope = 0f;
    public float grip = 800f;
    public float gripRange = 5.0f;
    public float drift = 150f;   
}

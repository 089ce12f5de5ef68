using System;
using UnityEngine;

/// <summary>
/// This is one phase of background motion lasting duration seconds. A nonzero turn component pauses
/// enemy spawning.
/// </summary>
[Serializable]
public class ParralaxTimeDef
{
    public float duration = 10f;
    public Vector3 speed = Vector3.one;
    public Vector3 rotationSpeed = Vector3.zero;
}

/*
 * Serializable timing and prefab for one ground enemy spawn.
 */
using System;
using UnityEngine;

[Serializable]
public class GroundEnemySpawnDef
{
    public float DelayAfter;
    public float LastFor;
    public EnemyObjectPoolScript prefab;
    public float StartAfter;
}

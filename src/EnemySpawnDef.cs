/*
 * Serializable settings for spawning one air enemy: prefab, movement pattern, speed multiplier,
 * position offset and pacing.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawnDef
{
    public float delayAfterSpawn;
    public float EnemySpeedMultiplier = 1f;
    public Constant.EnemyMovePattern moveType;
    public EnemyObjectPoolScript prefab;
    public bool pauseSpawnTillScreenClear;
    public Vector3 spawnOffset = Vector3.zero;
}

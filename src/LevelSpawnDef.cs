/*
 * Serializable per-level spawn setup holding air and ground enemy definitions and two level-wide
 * float settings.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSpawnDef
{
    public EnemySpawnDef[] airEnemies;
    public float animSpeedMultiplier = 1f;
    public GroundEnemySpawnDef[] groundEnemies;
    public float levelDeltaBetweenEnemies = 1f;
}

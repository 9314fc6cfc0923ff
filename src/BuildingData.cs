/*
 * Serializable per-building counts and levels, stored in GameState.buildingsState by building ID;
 * numberBuild drives price and feature level.
 */
using UnityEngine;
[System.Serializable]
public class BuildingData
{
    public float numberBuild;
    public float workersLevel;
    public float managerLevel;
    public float techLevel;
}

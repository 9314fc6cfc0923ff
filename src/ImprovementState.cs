/*
 * Serializable holder for an improvement's level, stored in GameState.improvementState by
 * improvement ID.
 */
using UnityEngine;
[System.Serializable]
public class ImprovementState
{
    public float level;
   

}

/*
 * Serializable holder for an achievement's level, stored in GameState.achievementState under the
 * achievement id.
 */
using UnityEngine;
[System.Serializable]
public class AchievementState
{
    public int level;
   
}

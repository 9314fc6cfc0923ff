/*
 * Serializable holder for an artefact's level, stored in GameState.artefactState by artefact ID;
 * level 0 means not yet owned.
 */
using UnityEngine;
[System.Serializable]
public class ArtefactState
{
    public float artefactLevel;
   
}

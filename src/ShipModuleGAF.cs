/*
 * Controls the GAF clips on a module's child objects: Awake gathers one GAFBakedMovieClip per
 * child, and the play and stop methods apply to all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using GAF.Core;

public class ShipModuleGAF : MonoBehaviour {

    public int animationId;
    public bool activateAndPlay;
    public bool activated;

    public List<GAFBakedMovieClip> gafAnimations = new List<GAFBakedMovieClip>();

    public void PlayAnimationOnce()
    {      
            foreach (GAFBakedMovieClip movie in gafAnimations)
            {
                // Clips already playing are left running; the others restart from a stop in Once
                // mode.
                if (!movie.isPlaying())
                {
                    movie.stop();
                    movie.setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Once);
                    movie.play();
                }
            }          
    }

    public void PlayAnimation()
    {        
            foreach (GAFBakedMovieClip movie in gafAnimations)
            {
                // Skipping playing clips lets callers invoke this every frame without restarting
                // the loop.
                if (!movie.isPlaying())
                {                    
                    movie.setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Loop);
                    movie.play();
                }
            }
        
    }

    public void activateAnimation()
    {
        foreach (Transform child in transform)
        { 
            child.gameObject.SetActive(true);
            // The play or stop runs once per child, each time over all clips; activated is set
            // inside the loop, so it stays false if there are no children.
            if (activateAndPlay)
            {
                PlayAnimation();
            }
            else {
                stopAnimation();
            }
            activated = true;
        }
    }

    public void stopAnimation()
    {
        foreach (GAFBakedMovieClip movie in gafAnimations)
        {
            movie.stop();
        }
    }

    // Use this for initialization
    void Awake () {

        foreach (Transform child in transform)
        {
            gafAnimations.Add(child.GetComponent<GAF.Core.GAFBakedMovieClip>());
        
        }

    }

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Empty MonoBehaviour: Start and Update have no body, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdController : MonoBehaviour {
    
    private void Start()
    {
    }

    void Update ()
	{
	        
	}
}

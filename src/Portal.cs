using UnityEngine;

public class Portal : MonoBehaviour {

    public float creditTotal;
    public float currentEnergy;
    public float maxEnergy;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

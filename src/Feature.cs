using UnityEngine;
public class Feature : MonoBehaviour {

    public float level;
    public string description;
    public string zeroDescription = null;
    public string nextBonus = null;
    public bool ability;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public virtual void RecalculateStats()
    {
    }

    public virtual void ReView()
    {
    }

    public virtual void CalculateTotalStats()
    {
    }
}

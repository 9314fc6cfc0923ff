using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    public int menuID;
    public bool clickDisabled;
    public bool bottomMenu = false;
    
    // Use this for initialization
    void Start () {
        

    }

    public virtual void ReView()
    {

    }

    // Update is called once per frame
    void Update () {
		
	}
}

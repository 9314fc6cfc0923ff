using UnityEngine;
using UnityEngine.UI;

public class ChangeGalaxyWindow : Menu {

    public Text description;
    public Text usePortalText;
    public Text continueText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        description.text = LocalizationText.GetText("nextGalaxy");
        usePortalText.text = LocalizationText.GetText("Confirm");
        continueText.text = LocalizationText.GetText("Cancel");
    }
}

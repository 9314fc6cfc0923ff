using UnityEngine;
using UnityEngine.UI;

public class RateAppWindow : Menu {

    public Text description;
    public Text usePortalText;
    public Text continueText;

    public Text menuName;


    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        description.text = LocalizationText.GetText("rateApp");
        usePortalText.text = LocalizationText.GetText("rate");
        continueText.text = LocalizationText.GetText("later");
    }
}

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InfoWindow : MonoBehaviour
{
    public Text infoWindowText;

    [Multiline]
    public string[] informations;

    // Use this for initialization
    void Start()
    {
    }

    public void ShowInfoWindow(int infowWindowID)
    {
        gameObject.SetActive(true);
        infoWindowText.text = LocalizationText.GetText("info_window_"+infowWindowID.ToString());
    }

    // Update is called once per frame
    void Update()
    {

    }
}

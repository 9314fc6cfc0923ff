/*
 * Shows the idle credit amount held by the IdleFarming component on idleGoldController, fetched
 * once in Start. The title, description and formatted amount are rewritten every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class IdleGoldWindow : MonoBehaviour
{
    public Text baseText;
    public Text menuName;
    public GameObject idleGoldController;
    public TextMeshProUGUI idlegoldText;

    public IdleFarming IdleGoldStat;

    // Use this for initialization
    void Start()
    {
        IdleGoldStat = idleGoldController.GetComponent<IdleFarming>();
    }

    // Update is called once per frame
    void Update()
    {
        menuName.text = LocalizationText.GetText("IdleGoldMenu");

        baseText.text = LocalizationText.GetText("IdleGoldDescription");

        idlegoldText.text = NumberFormater.FormatNumber(IdleGoldStat.idleCredits) + " <sprite=0>";
    }
}

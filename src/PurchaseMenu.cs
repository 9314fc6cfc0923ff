/*
 * Shop menu that fills its title, five item names, five item texts and the restore-purchase label
 * from LocalizationText. It does this every frame in Update. Because the texts are read again each
 * frame, a language change shows on the next frame without any refresh call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseMenu : Menu
{

    public Text itemName1;
    public Text itemName2;
    public Text itemName3;
    public Text itemName4;
    public Text itemName5;
    
    public Text item1;
    public Text item2;
    public Text item3;
    public Text item4;
    public Text item5;
    
    public Text purchaseText1;
    public Text purchaseText2;
    public Text purchaseText3;
    public Text purchaseText4;
    public Text purchaseText5;
    
    public Text restorePurchase;
    public Text menuName;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Each field is looked up under a key equal to its own name, for example itemName3 gets
        // "itemName3" and item3 gets "item3". Adding a sixth slot therefore needs a matching
        // field, key and line.
        menuName.text = LocalizationText.GetText("shopMenuName");
        item1.text = LocalizationText.GetText("item1");
        item2.text = LocalizationText.GetText("item2");
        item3.text = LocalizationText.GetText("item3");
        item4.text = LocalizationText.GetText("item4");
        item5.text = LocalizationText.GetText("item5");
        itemName1.text = LocalizationText.GetText("itemName1");
        itemName2.text = LocalizationText.GetText("itemName2");
        itemName3.text = LocalizationText.GetText("itemName3");
        itemName4.text = LocalizationText.GetText("itemName4");
        itemName5.text = LocalizationText.GetText("itemName5");
        restorePurchase.text = LocalizationText.GetText("restorePurchase");
    }
}

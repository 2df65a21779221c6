/*
 * Runs the tank garage, where tanks are numbered from 1 and array slot n-1 holds tank n's body,
 * name and button. UpdateTanks shows only the selected tank and marks a tank owned if its
 * "TheTankPurchased_" preference is 1, with tank 1 always counting as owned. Buttons route through
 * onBtnClick. It either buys via the PurchaseHandler object at the scene root, or stores the
 * choice and returns to the main UI.
 */
using UnityEngine;

public class GarageHandler : MonoBehaviour
{
    public GameObject[] TankBtns;
    public GameObject[] TankNames;
    public GameObject[] TankBodies;
    
    public GameObject BtnBuy;
    public GameObject BtnSelect;
    public GameObject gTankShop;
    public GameObject gTitle;
    
    [HideInInspector] public int iSelectedTank = 1;
    
    void Start()
    {
    }
    
    public void InitGarage()
    {
        // Tank 1 is used when no choice was ever saved.
        int iCurTank = 1;
        if (PlayerPrefs.HasKey("iCurTank")) {
            iCurTank = PlayerPrefs.GetInt("iCurTank");
        }
        iSelectedTank = iCurTank;
        UpdateTanks();
        
        // Opens the billing connection with the product IDs for tanks 2 to 7 when it is not
        // already connected.
        if(!IAPC.Android.Core.IAPCross.Instance.IsConnected)
        {
            IAPC.Android.Core.IAPCross.Instance.Connect(new string[] {"car2","car3","car4","car5","car6","car7"},"YOUR_BILLING_PUBLIC_KEY");
        }
    }
    
    void Update()
    {
        if (gTankShop != null){
            // Turns 0.1 degrees per frame, so the spin speed follows the frame rate.
            gTankShop.transform.Rotate(new Vector3(0, 0.1f, 0));
        }
    }
    
    public void onBtnClick(string sType)
    {
        if (sType == "BtnBuy") {
            GameObject gPHandler = GameObject.Find("/PurchaseHandlerGO");
            gPHandler.GetComponent<PurchaseHandler>().MakePurchase(iSelectedTank);
            
        } else if (sType == "BtnSelect") {
            // The choice is stored only when Select is pressed, so browsing tanks alone changes
            // nothing saved.
            PlayerPrefs.SetInt("iCurTank", iSelectedTank);
            PlayerPrefs.Save();
            
            GameObject gPHandler = GameObject.Find("/PurchaseHandlerGO");
            gPHandler.GetComponent<PurchaseHandler>().gGarage.SetActive(false);
            gPHandler.GetComponent<PurchaseHandler>().UpdateTankVisually(iSelectedTank);
            
            gPHandler.GetComponent<PurchaseHandler>().gMainCanvas.SetActive(true);
            gPHandler.GetComponent<PurchaseHandler>().gUIRoot.SetActive(true);
            
        } else if (sType == "BtnBack") {
            GameObject gPHandler = GameObject.Find("/PurchaseHandlerGO");
            gPHandler.GetComponent<PurchaseHandler>().gGarage.SetActive(false);
            
            gPHandler.GetComponent<PurchaseHandler>().gMainCanvas.SetActive(true);
            gPHandler.GetComponent<PurchaseHandler>().gUIRoot.SetActive(true);
            
        } else if (sType.Contains("BtnTank")) {
            // Reads the single character after "BtnTank", so "BtnTank3" selects tank 3; only tanks
            // 1 to 9 can be named this way.
            iSelectedTank = int.Parse(sType.Substring(7,1));
            UpdateTanks();
        }
    }

    public void UpdateTanks(){
        
        for (int i=0; i<TankBodies.Length; ++i){
            if (i+1 != iSelectedTank) {
                TankBodies[i].SetActive(false);
                TankNames[i].SetActive(false);
            } else {
                TankBodies[i].SetActive(true);
                TankNames[i].SetActive(true);
            }
        }
        
        // Expects at least seven tank buttons; owned tanks get an empty label, others "BUY".
        for (int i=1; i<=7; ++i){
            if ((PlayerPrefs.HasKey("TheTankPurchased_" + i) && PlayerPrefs.GetInt("TheTankPurchased_" + i) ==1) || i==1) {
                (TankBtns[i-1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>()).text = "";
            } else {
                (TankBtns[i-1].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>()).text = "BUY";
            }
        }
        
        if ((PlayerPrefs.HasKey("TheTankPurchased_" + iSelectedTank) && PlayerPrefs.GetInt("TheTankPurchased_" + iSelectedTank) ==1) || iSelectedTank == 1) {
            gTitle.GetComponent<UnityEngine.UI.Text>().text = "";
            
            BtnSelect.SetActive(true);
            BtnBuy.SetActive(false);
        } else {
            // The distance scales with the tank number: tank 3 asks for 420 miles.
            gTitle.GetComponent<UnityEngine.UI.Text>().text = "Drive " + (iSelectedTank*140) + " miles to unlock this tank or buy now!";
            
            BtnSelect.SetActive(false);
            BtnBuy.SetActive(true);
        }
    }
}

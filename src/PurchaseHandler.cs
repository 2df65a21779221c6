/*
 * Unlocks tanks either by miles driven or by in-app purchase, and keeps all progress in
 * PlayerPrefs under the keys TheTankPurchased_N, iCurTank, iSelectedTank, nTotalMiles and ads.
 * Awake subscribes to the store events, and Start refreshes the buttons, shows the saved tank and
 * connects to the store after half a second. A finished connection loads the inventory, which
 * marks owned products as unlocked. Button presses arrive as strings in onBtnClick. The field
 * iPurchasingTank carries the chosen tank from the click, through MakePurchase, to the purchase
 * callback.
 */
using UnityEngine;
using IAPC.Android.Core;
using IAPC.Android.Util;
using System.Collections.Generic;
using UnityEngine.UI;

public class PurchaseHandler : MonoBehaviour {

    /// <summary>
    /// Indexed by tank id minus one, for tanks 1 to 7. The first child's Text reads "BUY" for a
    /// locked tank and is empty for an owned one.
    /// </summary>
    public GameObject[] TankBtns;
    /// <summary>
    /// Entry i is the preview for tank i+1 on the purchase screen.
    /// </summary>
    public GameObject[] TankImages;
    public GameObject BtnBuy;
    public GameObject gPurchaseTitle;
    public GameObject gPurchaseScreen;
    public GameObject gMainCanvas;
    public GameObject gTotalMiles;
    public GameObject gGarage;
    public GameObject GarageHandlerGO;

    /// <summary>
    /// OnPurchaseComplete records the unlock under this field, not under the callback's product, so
    /// it must still hold the tank that MakePurchase was last given.
    /// </summary>
    public int iPurchasingTank = 2;

    [HideInInspector]
    public GameObject gUIRoot;

    // Use this for initialization
    void Awake()
    {
        // cmd: for debugging
        IAPCross.Instance.IsDebugEnable = false;

        // cmd: fake the purchasing in editor
        IAPCross.Instance.FakeResultInEditor = IAPCross.FakeResults.Success;
        
        // cmd: get connection to the store 
        IAPCross.Instance.OnConnectCompleteEvent += OnConnectComplete;
        // These callbacks run in a chain: Connect ends in OnConnectComplete, which calls
        // LoadInventory, which ends in OnInventoryLoadComplete.
        IAPCross.Instance.OnInventoryLoadCompleteEvent += OnInventoryLoadComplete;
        IAPCross.Instance.OnPurchaseCompleteEvent += OnPurchaseComplete;
        IAPCross.Instance.OnConsumeCompleteEvent += OnConsumeComplete;

        
    }

    // Use this for initialization
    void Start()
    {
        // Only the object with this exact name runs the start-up work. Other instances keep only
        // the subscriptions made in Awake.
        if (this.name != "PurchaseHandlerGO")
        {
            return;
        }

        UpdateMainElements();
        // With no saved choice, tank 1 is shown.
        UpdateTankVisually(PlayerPrefs.HasKey("iCurTank") ? PlayerPrefs.GetInt("iCurTank") : 1);

        Invoke("LoadTheStore", 0.5f);

    }

    void Update()
    {
        // cmd: count the miles driven (metres to miles) and unlock each tank whose id x 140 miles are reached
        float nMiles = PlayerPrefs.GetFloat("nTotalMiles");
        // Speed in m/s times frame time gives metres, and dividing by the metres in a mile gives
        // miles. For example, 20 m/s over 0.02 s is 0.4 m, about 0.00025 miles.
        float nNewMiles = nMiles + GameManager.Instance.ActiveVehicleRigidbody.velocity.magnitude * Time.deltaTime / 1609.344f;
        PlayerPrefs.SetFloat("nTotalMiles", nNewMiles);

        // cmd: each tank's miles are whole, so they can only be reached when the whole-mile figure changes
        if (Mathf.FloorToInt(nNewMiles) != Mathf.FloorToInt(nMiles))
        {
            // Tank 1 is skipped because UpdateMainElements always marks it owned. At 420 miles,
            // tanks 2 and 3 are unlocked.
            for (int i = 2; i <= 7; i++)
            {
                if (nNewMiles >= i * 140)
                {
                    PlayerPrefs.SetInt("TheTankPurchased_" + i, 1);
                }
            }

            // Labels are refreshed only on a whole-mile change, not on every frame.
            UpdateMainElements();
        }
    }

    void LoadTheStore()
    {
        //check wifi and connect
        IAPCross.Instance.Connect(new string[] { "car2", "car3", "car4", "car5", "car6","car7" }, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

    }

    public void UpdateMainElements()
    {

        // The first tank is owned by default on every refresh.
        PlayerPrefs.SetInt("TheTankPurchased_1", 1);

        if (!PlayerPrefs.HasKey("nTotalMiles"))
        {
            PlayerPrefs.SetFloat("nTotalMiles", 0);
        }

        // The label shows a rounded value, so 139.6 miles reads "Miles: 140".
        gTotalMiles.GetComponent<Text>().text = "Miles: "+  Mathf.RoundToInt(PlayerPrefs.GetFloat("nTotalMiles")).ToString();


        if (!PlayerPrefs.HasKey("iSelectedTank"))
        {
            PlayerPrefs.SetInt("iSelectedTank", 1);
        }

        for (int i = 1; i <= 7; i++)
        {

            if (PlayerPrefs.HasKey("TheTankPurchased_"+i) && PlayerPrefs.GetInt("TheTankPurchased_" + i) == 1)
            {
                TankBtns[i - 1].transform.GetChild(0).GetComponent<Text>().text = "";
            }
            else
            {
                TankBtns[i - 1].transform.GetChild(0).GetComponent<Text>().text = "BUY";
            }
        }

        // Writes every key set above to storage.
        PlayerPrefs.Save();

    }

    public void onBtnClick(string sType)
    {
        // Tank buttons send "Main_tank" followed by a single digit for the tank id.
        if (sType.Contains("Main_tank"))
        {
            // purchase - block selecting the main canvas 1st tank selling 
            IAPCross.Instance.Connect(new string[] { "car2", "car3", "car4", "car5", "car6","car7" }, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");

            // The digit comes right after the nine-character prefix, so "Main_tank3" gives 3.
            int iSelectedTank = int.Parse(sType.Substring(9, 1));
            iPurchasingTank = iSelectedTank;

            // An owned tank becomes the current tank. A locked one opens the purchase screen
            // instead.
            if (PlayerPrefs.HasKey("TheTankPurchased_" + iSelectedTank.ToString()) && PlayerPrefs.GetInt("TheTankPurchased_" + iSelectedTank.ToString()) == 1)
            {
                TankBtns[iSelectedTank - 1].transform.GetChild(0).GetComponent<Text>().text = "";

                int iCurTank = 1;
                if (PlayerPrefs.HasKey("iCurTank"))
                {
                    iCurTank = PlayerPrefs.GetInt("iCurTank");
                }

                // The body is swapped only when the choice actually changes.
                if (iCurTank != iSelectedTank)
                {
                    PlayerPrefs.SetInt("iCurTank", iSelectedTank);
                    UpdateTankVisually(iSelectedTank);
                }

            }
            else
            {


                // cmd: display purchasing controls
                gPurchaseScreen.SetActive(true);

                // get which one to display of the tank images 
                
                for ( int i = 0; i < TankImages.Length; i++)
                {
                    GameObject go = TankImages[i];
                    // Only the preview matching the selected tank stays visible.
                    if (iSelectedTank != (i + 1))
                    {
                        go.SetActive(false);
                    }
                    else
                    {
                        go.SetActive(true);
                    }
                }

                // The unlock distance is the tank id times 140, so tank 4 shows 560 miles.
                gPurchaseTitle.GetComponent<Text>().text = "Drive "+ (iSelectedTank*140).ToString() + " miles to unlock this tank or buy now!";
            }
        }
        else if( sType == "Purchase_BtnBack")
        {
            gPurchaseScreen.SetActive(false);            
        }
        else if(sType == "Purchase_BtnBuy")
        {
            // Buys the tank remembered from the last tank-button click.
            MakePurchase(iPurchasingTank);
        }
        else if (sType == "BtnGarage")
        {
            // cmd: hide the main canvas 
            gMainCanvas.SetActive(false);

            // cmd: show the garage 
            gGarage.SetActive(true);

            // cmd: turn off the ui root
            gUIRoot = GameObject.Find("UI Root(Clone)");

            // GameObject.Find returns only active objects, so this works only while the UI root is
            // still active.
            gUIRoot.SetActive(false);


            // An interstitial ad is shown unless "ads" is "false", which every purchase path sets.
            if (PlayerPrefs.GetString("ads") != "false")
            {
                AdMediator.showInterstitial();
            }


            // cmd: setup the garage 
            GarageHandlerGO.GetComponent<GarageHandler>().InitGarage();

        }

    }

    public void MakePurchase(int i)
    {

        iPurchasingTank = i;

        // A purchase that already exists for this product counts as owned, so the tank is unlocked
        // locally without a new store transaction.
        Purchase purchase = IAPCross.Instance.GetPurchase("car" + i.ToString());
        if (purchase != null)
        {
            PlayerPrefs.SetInt("TheTankPurchased_" + iPurchasingTank, 1);
            PlayerPrefs.SetInt("iCurTank", iPurchasingTank);

            PlayerPrefs.SetString("ads", "false");
            PlayerPrefs.Save();

            TankBtns[iPurchasingTank - 1].transform.GetChild(0).GetComponent<Text>().text = "";

            
            // Refreshes whichever screen started the purchase: the gameplay purchase screen or the
            // garage.
            if(gPurchaseScreen != null && gPurchaseScreen.activeInHierarchy)
            {
                gPurchaseScreen.SetActive(false);
                UpdateTankVisually(iPurchasingTank);
            }
            else if(GarageHandlerGO.activeInHierarchy)
            {
                GarageHandlerGO.GetComponent<GarageHandler>().UpdateTanks();
            }
            
        }
        else
        {
            // The ads flag is cleared here as well, before any store result comes back.
            PlayerPrefs.SetString("ads", "false");
            PlayerPrefs.Save();

            // The store purchase starts only when connected. Otherwise the call ends here.
            if (IAPCross.Instance.IsConnected)
            {
                IAPCross.Instance.Purchase("car"+ i.ToString(), "DEVELOPER_PAYLOAD");
            }

        }

    }


    public void UpdateTankVisually(int iTankId)
    {

        // The tank body holds children CarBody1 to CarBody7. Exactly one of them is left active,
        // the one matching iTankId.
        GameObject gTankBase = GameObject.Find("/Vehicle (Tank 1-6)(Clone)");
        GameObject gTankBody = gTankBase.transform.FindChild("Tank 4x4 (GTA style)").gameObject;

        for (int i=1;i<=7; i++)
        {

            GameObject gCarBody = gTankBody.transform.FindChild("CarBody" + i.ToString()).gameObject;

            if(i == iTankId)
            {
                gCarBody.SetActive(true);
            }
            else
            {
                gCarBody.SetActive(false);
            }

        }


    }

    void OnConsumeComplete(IAPCrossResult result, Purchase purchase)
    {
    }

    void OnPurchaseComplete(IAPCrossResult result, Purchase purchase)
    {

        if (result.IsSuccess)
        {
            GameObject gconn = GameObject.Find("/GarageCanvas/txtConnection");
            if(gconn != null)
            {
                gconn.GetComponent<Text>().text = "Purchase Complete";
            }

            // The unlock is recorded for iPurchasingTank, the tank chosen before the purchase
            // began.
            PlayerPrefs.SetInt("TheTankPurchased_" + iPurchasingTank, 1);
            PlayerPrefs.SetString("ads", "false");
            PlayerPrefs.Save();

            TankBtns[iPurchasingTank - 1].transform.GetChild(0).GetComponent<Text>().text = "";

            // A purchase made outside the garage also makes the bought tank the current one. A
            // purchase made in the garage only selects it there.
            if (!GarageHandlerGO.activeInHierarchy)
            {
                // gameplay tank purchase page

                gPurchaseScreen.SetActive(false);
                PlayerPrefs.SetInt("iCurTank", iPurchasingTank);
                PlayerPrefs.Save();
                UpdateTankVisually(iPurchasingTank);
            }
            else
            {
                // garage tank purchasing screen 

                GarageHandlerGO.GetComponent<GarageHandler>().iSelectedTank = iPurchasingTank;
                GarageHandlerGO.GetComponent<GarageHandler>().UpdateTanks();
            }

        }
        else
        {
            GameObject gconn = GameObject.Find("/GarageCanvas/txtConnection");
            if (gconn != null)
            {
                // On failure, the store's message is shown in the garage connection text, if that
                // text exists.
                gconn.GetComponent<Text>().text = result.Message;
            }
        }

    }

    /// <summary>
    /// Copies store ownership into PlayerPrefs, then redraws every tank button and, if it is open,
    /// the garage.
    /// </summary>
    void OnInventoryLoadComplete(IAPCrossResult result, List<Purchase> purchases, List<SkuDetail> products)
    {
        if (result.IsSuccess)
        {
            foreach (Purchase purchase in purchases)
            {

                // The tank id is the fourth character of the product id, so "car5" unlocks tank 5.
                PlayerPrefs.SetInt("TheTankPurchased_" + purchase.ProductId.Substring(3, 1), 1);
                PlayerPrefs.SetString("ads", "false");
                PlayerPrefs.Save();
            }

            for (int i = 1; i <= 7; i++)
            {

                // Tank 1 always shows as owned, even without its key.
                if ((PlayerPrefs.HasKey("TheTankPurchased_"+i.ToString()) && PlayerPrefs.GetInt("TheTankPurchased_" + i.ToString()) == 1) || i == 1)
                {
                    TankBtns[i - 1].transform.GetChild(0).GetComponent<Text>().text = "";
                }
                else
                {
                    TankBtns[i - 1].transform.GetChild(0).GetComponent<Text>().text = "BUY";
                }

            }

            if(GarageHandlerGO.activeInHierarchy)
            {
                GarageHandlerGO.GetComponent<GarageHandler>().UpdateTanks();
            }

        }
    }

    void OnConnectComplete(IAPCrossResult result)
    {
        // Runs on every connect, success or failure, and asks the store for owned products.
        IAPCross.Instance.LoadInventory();
    }

}

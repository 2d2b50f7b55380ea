/*
 * Runs the garage screen. One car from cars is shown at a time, chosen by ID, and ID is mirrored
 * to the CarID key in PlayerPrefs. Ownership and coins live only in PlayerPrefs: "Car" plus an
 * index holding 3 means owned, and "Tcoins" holds the balance. Every purchase and upgrade reads
 * and writes those keys directly, and FixedUpdate copies the balance back into the labels. NextCar
 * and PrevCar move ID and then rebuild the arrows, model, doors, buy buttons and price for the new
 * car, while BuyCar and SelectCar act on the car at ID. The customise and upgrade panels hide the
 * garage UI and bring it back on leaving. Each car has three stats, each upgraded in three tiers,
 * and the bought tier is recovered from the saved fill amount of that stat's bar.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class CarSelect : MonoBehaviour
{
    /// <summary>
    /// Garage car models indexed by ID; only the one at ID is left active. Values, Names,
    /// powerAnim, carsAnimation and currentcolor are read with the same ID, so each needs an entry
    /// for every index the player can reach.
    /// </summary>
    public GameObject[] cars;
    public Transform point;
    public Transform point2;
    /// <summary>
    /// Coin price per car index. BuyCar compares it with Tcoins and subtracts it. The price strings
    /// in ShowCarValues are written separately and are not read from this array.
    /// </summary>
    public int [] Values;
    /// <summary>
    /// Display name per car index, written into playerName2 after a purchase.
    /// </summary>
    public string[] Names;
    public GameObject Lock;
    /// <summary>
    /// Buy, BuyLast, Buy2ndLast and Select are switched as a set so that one of them is active:
    /// Select for an owned car, BuyLast for index 5, Buy2ndLast for index 4, and Buy for any other
    /// unowned car.
    /// </summary>
    public GameObject Buy;
    public GameObject BuyLast;
    public GameObject Buy2ndLast;
    public GameObject Select;
    /// <summary>
    /// PrevBtn is hidden at index 0 and NextBtn at the last index; Start, NextCar and PrevCar keep
    /// both in step with ID.
    /// </summary>
    public GameObject PrevBtn;
    public GameObject NextBtn;
    public GameObject upgradeBtn;
    /// <summary>
    /// Index of the car on show. Start loads it from CarID, and NextCar and PrevCar write it back,
    /// so the upgrade methods, which build keys from CarID, address the same car as ID.
    /// </summary>
    private int ID;    
    /// <summary>
    /// Coin labels, refreshed from Tcoins on every FixedUpdate.
    /// </summary>
    public Text TotalScore;
    public Text TotalScore2;
    public Text TotalScore3;
    public Text TotalScore4;
    /// <summary>
    /// Price labels filled by ShowCarValues; CarValue is emptied when the car at ID is owned.
    /// </summary>
    public Text CarValue;
    public Text OldCarVlaue;
    public Text playerName, playerName2;
    public GameObject CarSelectObj;
    public GameObject LevelPgObj;
    /// <summary>
    /// Overwritten in Start by a scene search for MainMenu, so any value set in the inspector is
    /// replaced; SelectCar calls its GotoLevelMenu.
    /// </summary>
    public MainMenu gamemanagerObj;
    public GameObject crossImg1;
    public Sprite priceSP;
    public Sprite userSP;
   
    /// <summary>
    /// Stat tweens per car index; showPowerOnStart leaves only the one at ID visible and playing.
    /// </summary>
    public DOTweenAnimation[] powerAnim;
    /// <summary>
    /// Restarted when the previous arrow reappears and played backwards when it is hidden; nextanim
    /// does the same for the next arrow.
    /// </summary>
    public DOTweenAnimation preanim;
    public DOTweenAnimation nextanim;
    /// <summary>
    /// Prompt shown by BuyCar when the balance is below the price, and hidden by HidePrompt.
    /// </summary>
    public GameObject promptObj;
    public DOTweenAnimation promptAnim;

    /// <summary>
    /// Garage UI pieces that Custmise and Upgrade hide, and that Apply, BacktoCustmiseWithoutApply
    /// and BackfromupgradetoGarage show again.
    /// </summary>
    public GameObject TopGarage;
    public GameObject next;
    public GameObject prev;
    public GameObject Bottom;
    public GameObject Allpowerprompt;
    
    
//**************Custmisation******************************//
    public GameObject custmisepanel;
    /// <summary>
    /// Apply button, shown only while the customise panel is open.
    /// </summary>
    public GameObject ApplyButton;
    public GameObject upgradepanel;
    public GameObject colorpanel;
    public GameObject suspensionbar;
    public GameObject camberbar;
    /// <summary>
    /// Tab sprites: the active customisation tab gets orange and the other three get white.
    /// </summary>
    public Sprite white;
    public Sprite orange;
    /// <summary>
    /// Upgrade panels per car; Upgrade shows the one at ID for indices 0 to 5, and
    /// BackfromupgradetoGarage hides every entry.
    /// </summary>
    public GameObject [] upgradeprompt;
 /// <summary>
 /// Last applied paint colour per car. It is copied from materialScript in Start and on Apply, and
 /// BacktoCustmiseWithoutApply writes it back to undo an unapplied repaint.
 /// </summary>
 public Color [] currentcolor;
    public ChangeMaterials materialScript;
    /// <summary>
    /// Door animators per car, driven through the opendoor and closedoor bools.
    /// </summary>
    public Animator [] carsAnimation;

//upgrade//
public Text CoinValueupgrade;
 /// <summary>
 /// Shown only while RemoveAds is below 1, on returning to the garage or opening the paint tab. It
 /// is hidden on the suspension tab, the camber tab and the upgrade panel.
 /// </summary>
 public GameObject greedyadsObj;
 private GameObject tempG;
public GameObject[] respawns;

public Image bodypaintbutton;
    public Image windowpaintbutton;
 public Image suspensionbutton;
 public Image camberbutton;
 public Image numberplatebutton;

#region BUS01_Update_Values
    [Header("car 1 Update")]
    public Image Bus1_AccelationFill_Bar;
    public Image BrakeFill_Bar;
    public Image Bus1_TourqueFill_Bar;

    [Header("car 1 Text")]
    public Text AccelationValue;
    public Text BrakeFillValue;
    public Text Bus1_TourqueFillValue;
    
    [Header("car 1 _nextupdate_Text")]
    public Text AccelationValue_nextupdate;
    public Text BrakeFillValue_nextupdate;
    public Text Bus1_TourqueFillValue_nextupdate;

#endregion
#region BUS2_Update_Values
    [Header("Bus 2 Update")]
    public Image Bus2_AccelationFill_Bar;
    public Image Bus2_BrakeFill_Bar;
    public Image Bus2_TourqueFill_Bar;

    [Header("Bus 2 Text")]
    public Text Bus2_AccelationValue;
    public Text Bus2_BrakeFillValue;
    public Text Bus2_TourqueFillValue;
    
    [Header("Bus 2 _nextupdate_Text")]
    public Text Bus2_AccelationValue_nextupdate;
    public Text Bus2_BrakeFillValue_nextupdate;
    public Text Bus2_TourqueFillValue_nextupdate;

#endregion
#region BUS3_Update_Values
    /// <summary>
    /// Same layout for car index 2; its keys use the Bus3_ prefix and the digit 3.
    /// </summary>
    [Header("Bus 3 Update")]
    public Image Bus3_AccelationFill_Bar;
    public Image Bus3_BrakeFill_Bar;
    public Image Bus3_TourqueFill_Bar;

    [Header("Bus 3 Text")]
    public Text Bus3_AccelationValue;
    public Text Bus3_BrakeFillValue;
    public Text Bus3_TourqueFillValue;
    
    [Header("Bus 3 _nextupdate_Text")]
    public Text Bus3_AccelationValue_nextupdate;
    public Text Bus3_BrakeFillValue_nextupdate;
    public Text Bus3_TourqueFillValue_nextupdate;

#endregion
#region BUS4_Update_Values
    /// <summary>
    /// Same layout for car index 3; its keys use the Bus4_ prefix and the digit 4.
    /// </summary>
    [Header("Bus 4 Update")]
    public Image Bus4_AccelationFill_Bar;
    public Image Bus4_BrakeFill_Bar;
    public Image Bus4_TourqueFill_Bar;

    [Header("Bus 4 Text")]
    public Text Bus4_AccelationValue;
    public Text Bus4_BrakeFillValue;
    public Text Bus4_TourqueFillValue;
    
    [Header("Bus 4 _nextupdate_Text")]
    public Text Bus4_AccelationValue_nextupdate;
    public Text Bus4_BrakeFillValue_nextupdate;
    public Text Bus4_TourqueFillValue_nextupdate;

#endregion
#region BUS5_Update_Values
    /// <summary>
    /// Same layout for car index 4; its keys use the Bus5_ prefix and the digit 5.
    /// </summary>
    [Header("Bus 5 Update")]
    public Image Bus5_AccelationFill_Bar;
    public Image Bus5_BrakeFill_Bar;
    public Image Bus5_TourqueFill_Bar;

    [Header("Bus 5 Text")]
    public Text Bus5_AccelationValue;
    public Text Bus5_BrakeFillValue;
    public Text Bus5_TourqueFillValue;
    
    [Header("Bus 5 _nextupdate_Text")]
    public Text Bus5_AccelationValue_nextupdate;
    public Text Bus5_BrakeFillValue_nextupdate;
    public Text Bus5_TourqueFillValue_nextupdate;

#endregion
#region BUS6_Update_Values
    /// <summary>
    /// Same layout for car index 5; its keys use the Bus6_ prefix and the digit 6.
    /// </summary>
    [Header("Bus 6 Update")]
    public Image Bus6_AccelationFill_Bar;
    public Image Bus6_BrakeFill_Bar;
    public Image Bus6_TourqueFill_Bar;

    [Header("Bus 6 Text")]
    public Text Bus6_AccelationValue;
    public Text Bus6_BrakeFillValue;
    public Text Bus6_TourqueFillValue;
    
    [Header("Bus 6 _nextupdate_Text")]
    public Text Bus6_AccelationValue_nextupdate;
    public Text Bus6_BrakeFillValue_nextupdate;
    public Text Bus6_TourqueFillValue_nextupdate;
#endregion

/// <summary>
/// Sprite put on a stat button's parent Image once that stat has no tier left to buy.
/// </summary>
public Sprite dull_button;
    /// <summary>
    /// Sets up the garage for the saved car. ID must be loaded from CarID before anything else,
    /// because ShowCarValues, showPowerOnStart and every array access below depend on it. A CarID
    /// outside the bounds of cars would throw at the first cars[ID] access.
    /// </summary>
    void Start()
    { 
        gamemanagerObj = GameObject.FindObjectOfType<MainMenu>();
        // Unless FirstRun already holds 3, car 0 is marked owned and FirstRun is set, so this
        // block runs once per save.
        if (PlayerPrefs.GetInt("FirstRun") != 3)
        {
            PlayerPrefs.SetInt("Car0", 3);
            PlayerPrefs.SetInt("FirstRun", 3);
        }

         // Car 0 is also marked owned on every start, whatever the saved state, so the first car
         // can always be selected.
         PlayerPrefs.SetInt("Car0", 3);
        
        // CarID reads as 0 when the key is absent, which puts a new player on the first car with
        // PrevBtn hidden.
        ID = PlayerPrefs.GetInt("CarID");
        if (ID == 0)
        {
            PrevBtn.SetActive(false);
        }
        if (ID == cars.Length-1)
        {
            NextBtn.SetActive(false);
        }

        // Every car is hidden first, so only the selected one stays visible.
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].SetActive(false);
        }

    // Puts the selected car at height 0 and keeps its x and z.
    cars [ID].transform.position = (new Vector3 (cars [ID].transform.position.x, 0, cars [ID].transform.position.z));

    cars [ID].SetActive (true);

        TotalScore.text = PlayerPrefs.GetInt("Tcoins").ToString();

        // An owned car shows no price; an unowned one gets its strings from ShowCarValues.
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            CarValue.text = string.Empty;
        }
        else
        {
            ShowCarValues();
        }

        // Snapshots each car's material colour as the undo point for repainting. This needs
        // currentcolor and materialScript.materials to hold at least cars.Length entries.
        for (int i=0; i<cars.Length; i++)
        {
            currentcolor[i] = materialScript.materials[i].color;
        }
        // Ownership is tested first, so an owned car at index 4 or 5 still shows Select. For
        // example, an unowned car at ID 4 leaves only Buy2ndLast active, and an unowned car at ID
        // 2 leaves only Buy active.
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
            {
                Select.SetActive(true);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 5)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(true);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 4)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(true);
            }
            else
            {
                Select.SetActive(false);
                Buy.SetActive(true);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }
        
        // All doors start closed on entering the garage.
        for (int i=0; i<carsAnimation.Length; i++)
        {
            carsAnimation[i].SetBool("opendoor" , false);
            carsAnimation[i].SetBool("closedoor" , true);
        }
        showPowerOnStart();
        // When Car0 through Car5 all hold 3 and the local user is signed in to the social
        // platform, full progress is reported for the achievement. The success flag passed to the
        // callback is not used.
        if(PlayerPrefs.GetInt("Car0") == 3 && PlayerPrefs.GetInt("Car1") == 3 && PlayerPrefs.GetInt("Car2") == 3 && PlayerPrefs.GetInt("Car3") == 3 && PlayerPrefs.GetInt("Car4") == 3 && PlayerPrefs.GetInt("Car5") == 3)
        {
            if(Social.localUser.authenticated)
            {
            Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) => {
            });
            }
        }

    }

    /// <summary>
    /// Copies the Tcoins balance into every coin label on each physics step. Buying and upgrading
    /// only write PlayerPrefs, and the new balance shows up here; updates follow the fixed timestep
    /// rather than the frame rate.
    /// </summary>
    private void FixedUpdate()
    {
             CoinValueupgrade.text = PlayerPrefs.GetInt("Tcoins").ToString();
        
        TotalScore.text = PlayerPrefs.GetInt("Tcoins").ToString();
        TotalScore2.text = PlayerPrefs.GetInt("Tcoins").ToString();
        TotalScore3.text = PlayerPrefs.GetInt("Tcoins").ToString();
        TotalScore4.text = PlayerPrefs.GetInt("Tcoins").ToString();
    }

    /// <summary>
    /// Writes fixed current and old price strings for car indices 1 to 5. At index 0, or any index
    /// above 5, both labels keep whatever text they had.
    /// </summary>
    public void ShowCarValues()
    {
        if (ID == 1)
        {
            CarValue.text = "15,000";
            OldCarVlaue.text = "25,000";

        }
       else if (ID == 2)
        {
            CarValue.text = "30,000";
            OldCarVlaue.text = "42,000";
        }
        else if (ID == 3)
        {
            CarValue.text = "50,000";
            OldCarVlaue.text = "70,000";
        }
        else if (ID == 4)
        {
            CarValue.text = "100,000";
            OldCarVlaue.text = "130,000";
        }
        else if (ID == 5)
        {
            CarValue.text = "150,000";
            OldCarVlaue.text = "210,000";
        }
    }

    /// <summary>
    /// Switches the buttons to Select if the car at ID is owned. An unowned car leaves the buttons
    /// unchanged, and CarValue is not touched either way.
    /// </summary>
    public void SetUnlockAllValue()
    {
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            Select.SetActive(true);
            Buy.SetActive(false);
            BuyLast.SetActive(false);
            Buy2ndLast.SetActive(false);
        }
    }

    /// <summary>
    /// Moves to the next car and rebuilds everything that depends on ID: arrows, saved CarID, stat
    /// tween, visible model, doors, buy buttons and price. For example, with six cars and ID 4, ID
    /// becomes 5, and since 5 &gt;= 5, NextBtn is hidden and nextanim rewound. At the last index
    /// the method only hides NextBtn.
    /// </summary>
    public void NextCar()
    {
        if (ID < cars.Length - 1)
        {
            ID++;
            // PrevBtn is shown only if it was hidden, so its tween restarts once each time the
            // arrow reappears, not on every step.
            if (!PrevBtn.activeSelf)
            {
                PrevBtn.SetActive(true);
                preanim.DORestart(false);
            }

            
            if (ID>=cars.Length-1)
            {
                NextBtn.SetActive(false);
                nextanim.DOPlayBackwards();
            }
            // The choice is saved at once, so the car browsed last is kept even if it is not
            // owned. The upgrade methods also build their stat keys from this value.
            PlayerPrefs.SetInt("CarID", ID);

            // showPowerOnStart runs after ID has changed, so it shows the new car's stat tween.
            showPowerOnStart();

            
            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].SetActive(false);
            }
            // Height is reset to 0 before activation, as in Start.
            cars [ID].transform.position = (new Vector3 (cars [ID].transform.position.x, 0, cars [ID].transform.position.z));
            cars[ID].SetActive(true);
        // Index 4 (and 8) keeps its doors shut: both bools are cleared on the selected car, and
        // the other cars get only closedoor set. Any other index opens its own doors and fully
        // closes every other car's.
        if ((ID !=4) && (ID !=8) ) {
            // Only the selected car's animator is checked for null before use.
            if (carsAnimation [ID] != null) {
                carsAnimation [ID].SetBool ("opendoor", true);
                carsAnimation [ID].SetBool ("closedoor", false);
            }

            for (int i = 0; i < carsAnimation.Length; i++) {
                if(i != ID ) {
                    carsAnimation [i].SetBool ("opendoor", false);
                    carsAnimation [i].SetBool ("closedoor", true);
                }
            }
        }
        else {
            if (carsAnimation [ID] != null) {
                carsAnimation [ID].SetBool ("opendoor", false);
                carsAnimation [ID].SetBool ("closedoor", false);
            }

            for (int i = 0; i < carsAnimation.Length; i++) {
                if(i != ID ) {
                    carsAnimation [i].SetBool ("closedoor", true);
                }
            }
        }
        
            // Same button priority as Start: owned first, then index 5, then 4, then plain Buy.
            if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
            {
                Select.SetActive(true);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 5)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(true);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 4)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(true);
            }
            else
            {
                Select.SetActive(false);
                Buy.SetActive(true);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }

            // The price shows only while the car is unowned.
            if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
            {
                CarValue.text = string.Empty;
            }
            else
            {
                ShowCarValues();
            }
        }
        else
        {
            NextBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Reloads the upgrade bars of the car at ID without opening the upgrade panel. Indices above 5
    /// match no branch and leave everything unchanged.
    /// </summary>
    public void upgradeCAll()
    {
        print ("((((((((((((((((((((((((((((((((((((((" + ID);
        if (ID == 0) {
            UpgradeBarShowBUS1 ();
        } else if (ID == 1) {
            UpgradeBarShowBUS2 ();
        } else if (ID == 2) {
            UpgradeBarShowBUS3 ();
        } else if (ID == 3) {
            UpgradeBarShowBUS4 ();
        } else if (ID == 4) {
            UpgradeBarShowBUS5 ();
        } else if (ID == 5) {
            UpgradeBarShowBUS6 ();
        }
    }

    /// <summary>
    /// Mirror of NextCar for stepping back. For example, from ID 1, ID becomes 0, and since 0 &lt;=
    /// 0, PrevBtn is hidden and preanim rewound. Car 0 then shows Select because Start marks it
    /// owned. At index 0 the method only hides PrevBtn.
    /// </summary>
    public void PrevCar()
    {
        if (ID>0)
        {
            ID--;
            // NextBtn returns with its tween whenever stepping back from the last car.
            if (!NextBtn.activeSelf)
            {
                NextBtn.SetActive(true);
                nextanim.DORestart(false);
            }
           
            if (ID <= 0)
            {
                PrevBtn.SetActive(false);
                preanim.DOPlayBackwards();
            }
            // Saved immediately, as in NextCar, so CarID and ID stay equal for the upgrade keys.
            PlayerPrefs.SetInt("CarID", ID);

            showPowerOnStart();

            
            for (int i = 0; i < cars.Length; i++)
            {
                cars[i].SetActive(false);
            }
            cars [ID].transform.position = (new Vector3 (cars [ID].transform.position.x, 0, cars [ID].transform.position.z));
            cars[ID].SetActive(true);
        if ((ID !=4) && (ID !=8) ) {
            if (carsAnimation [ID] != null) {
                carsAnimation [ID].SetBool ("opendoor", true);
                carsAnimation [ID].SetBool ("closedoor", false);
            }

            for (int i = 0; i < carsAnimation.Length; i++) {
                if(i != ID ) {
                    carsAnimation [i].SetBool ("opendoor", false);
                    carsAnimation [i].SetBool ("closedoor", true);
                }
            }
        }
        else if ((ID==4) || (ID==8)){
            if (carsAnimation [ID] != null) {
                carsAnimation [ID].SetBool ("opendoor", false);
                carsAnimation [ID].SetBool ("closedoor", false);
            }

            for (int i = 0; i < carsAnimation.Length; i++) {
                if(i != ID ) {
                    carsAnimation [i].SetBool ("closedoor", true);
                }
            }
        }
            // Buy-state selection is the same as in NextCar, with owned taking priority over the
            // index-specific buttons.
            if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
            {
                Select.SetActive(true);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 5)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(true);
                Buy2ndLast.SetActive(false);
            }
            else if (ID == 4)
            {
                Select.SetActive(false);
                Buy.SetActive(false);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(true);
            }
            else
            {
                Select.SetActive(false);
                Buy.SetActive(true);
                BuyLast.SetActive(false);
                Buy2ndLast.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
            {
                CarValue.text = string.Empty;
            }
            else
            {
                ShowCarValues();
            }
        }
        else
        {
            PrevBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Rewinds and hides every stat tween, then shows and restarts the one at ID, so at most one is
    /// visible. powerAnim needs an entry at ID, or the final indexing throws.
    /// </summary>
    public void showPowerOnStart()
    {
        for (int i = 0; i < powerAnim.Length; i++)
        {
            powerAnim[i].DOPlayBackwards();
            powerAnim[i].gameObject.SetActive(false);
        }
        powerAnim[ID].gameObject.SetActive(true);
        powerAnim[ID].DORestart(false);
    }

    /// <summary>
    /// Only an owned car leads on. CarID is saved again before MainMenu opens the level menu. For
    /// an unowned car the call does nothing, so Select should only be reachable for owned cars.
    /// </summary>
    public void SelectCar()
    {
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            PlayerPrefs.SetInt("CarID", ID);
            gamemanagerObj.GotoLevelMenu();
        }
    }

    /// <summary>
    /// Buys the car at ID if Tcoins covers Values[ID]. It marks the car owned, subtracts the price,
    /// shows Select and adds one to OWNED_Car. For example, 20000 coins and a price of 15000 leave
    /// 5000. A price equal to the balance is accepted and leaves 0. A shortfall only shows the
    /// prompt, with no key changed.
    /// </summary>
    public void BuyCar()
    {
        if (Values[ID] <= PlayerPrefs.GetInt("Tcoins"))
        {
            PlayerPrefs.SetInt("Car" + ID.ToString(), 3);
            // The balance is read again at the moment of subtraction; because this branch required
            // at least the price, the result is never negative here.
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - Values[ID]);
            Select.SetActive(true);
            Buy.SetActive(false);
            BuyLast.SetActive(false);
            Buy2ndLast.SetActive(false);
            PlayerPrefs.SetInt("OWNED_Car",PlayerPrefs.GetInt("OWNED_Car")+1);
          
            // Updated here as well as in FixedUpdate, so the label is correct before the next
            // physics step.
            TotalScore.text = PlayerPrefs.GetInt("Tcoins").ToString();
            // The key was just set to 3, so this first branch is the one that runs: the name goes
            // to playerName2, and CarValue and playerName are emptied.
            if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
                {
                    CarValue.text = string.Empty;
                playerName2.text = string.Empty + Names[ID];
                playerName.text = string.Empty;
                }
            else
            {
                CarValue.text = string.Empty + Values[ID].ToString();
                playerName.text = string.Empty + Names[ID];
                playerName2.text = string.Empty;
                }
            
            
        }
        else
        {
            ShowPrompt();
        }
    }
    /// <summary>
    /// Activates the prompt raised by BuyCar and plays its tween from the start.
    /// </summary>
    public void ShowPrompt()
    {
        print("show");
        promptObj.SetActive(true);
        promptAnim.DORestart(false);
    }
    /// <summary>
    /// Hides the prompt and rewinds its tween, so the next ShowPrompt starts from the beginning.
    /// </summary>
    public void HidePrompt()
    {
print("Cross");
        promptObj.SetActive(false);
        promptAnim.DOPlayBackwards();
    }
    
    
    //*****   Custmisation  *******//
    public void Custmise()
    {
     // Enters customisation by hiding the garage UI and opening the customise panel with its Apply
     // button. Colour, camber and suspension changes made there are kept or undone by Apply or
     // BacktoCustmiseWithoutApply.
     TopGarage.SetActive(false);
            next.SetActive(false);
            prev.SetActive(false);
            Bottom.SetActive(false);
            Allpowerprompt.SetActive(false);
            custmisepanel.SetActive(true);
            ApplyButton.SetActive(true);
    }
    
    /// <summary>
    /// Leaves customisation and keeps the changes. The garage UI comes back, all three sub-panels
    /// close, and the car's current material colour becomes the new undo point. Camber and
    /// suspension are left as they are, with nothing reset.
    /// </summary>
    public void Apply()
    {
     TopGarage.SetActive(true);
            next.SetActive(true);
            prev.SetActive(true);
            Bottom.SetActive(true);
            Allpowerprompt.SetActive(true);
            custmisepanel.SetActive(false);
            ApplyButton.SetActive(false);
            currentcolor[ID] = materialScript.materials[ID].color;

            colorpanel.SetActive(false);
          suspensionbar.SetActive(false);
          camberbar.SetActive(false);
    }

    /// <summary>
    /// Selects the paint tab: its button turns orange, the other three turn white, and only the
    /// colour panel is shown. The ads object appears only when RemoveAds is below 1.
    /// </summary>
    public void BodyPaint()
    {
      bodypaintbutton.sprite = orange;
      suspensionbutton.sprite = white;
      camberbutton.sprite = white;
      numberplatebutton.sprite = white;

      colorpanel.SetActive(true);
      suspensionbar.SetActive(false);
      camberbar.SetActive(false);
      if (PlayerPrefs.GetInt("RemoveAds") < 1)
     {
       greedyadsObj.SetActive(true);
     }

    }
    /// <summary>
    /// Sets front and rear camber and front and rear suspension distance of the active player
    /// vehicle to 0 through RCC_Customization. It then saves 0 under the four matching keys, so the
    /// reset persists after the scene reloads.
    /// </summary>
    public void ResetCustmisation()
    {
         RCC_Customization.SetFrontCambers(RCC_SceneManager.Instance.activePlayerVehicle, 0f);
         RCC_Customization.SetRearCambers(RCC_SceneManager.Instance.activePlayerVehicle, 0f);
         RCC_Customization.SetFrontSuspensionsDistances(RCC_SceneManager.Instance.activePlayerVehicle, 0f);
         RCC_Customization.SetRearSuspensionsDistances(RCC_SceneManager.Instance.activePlayerVehicle, 0f);

        PlayerPrefs.SetFloat("CamberF", 0f);
        PlayerPrefs.SetFloat("CamberR", 0f);
        PlayerPrefs.SetFloat("SuspenFront", 0f);
        PlayerPrefs.SetFloat("SuspenRear", 0f);
    }

    /// <summary>
    /// Selects the suspension tab: it shows only the suspension bar and hides the ads object
    /// whatever RemoveAds holds.
    /// </summary>
    public void Suspension()
    {
      bodypaintbutton.sprite = white;
      suspensionbutton.sprite = orange;
      camberbutton.sprite = white;
      numberplatebutton.sprite = white;

      colorpanel.SetActive(false);
      suspensionbar.SetActive(true);
      camberbar.SetActive(false);

      greedyadsObj.SetActive(false);
    }

    /// <summary>
    /// Selects the camber tab: it shows only the camber bar and hides the ads object whatever
    /// RemoveAds holds.
    /// </summary>
    public void Camber()
    {
      bodypaintbutton.sprite = white;
      suspensionbutton.sprite = white;
      camberbutton.sprite = orange;
      numberplatebutton.sprite = white;
      
      colorpanel.SetActive(false);
      suspensionbar.SetActive(false);
      camberbar.SetActive(true); 
      
      greedyadsObj.SetActive(false);
    }

    /// <summary>
    /// Changes only the tab highlights. No panel is shown or hidden, so whichever sub-panel was
    /// open stays visible.
    /// </summary>
    public void Numberplate()
    {
      bodypaintbutton.sprite = white;
      suspensionbutton.sprite = white;
      camberbutton.sprite = white;
      numberplatebutton.sprite = orange;
    }

    /// <summary>
    /// Leaves customisation and discards changes. The colour saved at the last Apply, or at Start,
    /// goes back onto the material, and camber and suspension are reset through ResetCustmisation.
    /// The reset goes to 0, not to the values held before this visit, so an earlier applied camber
    /// or suspension is cleared too.
    /// </summary>
    public void BacktoCustmiseWithoutApply()
    {
      TopGarage.SetActive(true);
            next.SetActive(true);
            prev.SetActive(true);
            Bottom.SetActive(true);
            Allpowerprompt.SetActive(true);
            custmisepanel.SetActive(false);
            ApplyButton.SetActive(false);
            materialScript.materials[ID].color = currentcolor[ID];

            colorpanel.SetActive(false);
            suspensionbar.SetActive(false);
            camberbar.SetActive(false);

            ResetCustmisation();

            if (PlayerPrefs.GetInt("RemoveAds") < 1)
     {
       greedyadsObj.SetActive(true);
     }

    }

    
    //*******   Upgrade   *******//
    public void Upgrade()
    {
        // Opens the upgrade panel for the car at ID. The garage UI and the ads object are hidden,
        // then the car's panel is shown and its bars are reloaded from PlayerPrefs. Only indices 0
        // to 5 have a branch; any other index shows the empty upgrade panel.
        TopGarage.SetActive (false);
        next.SetActive (false);
        prev.SetActive (false);
        Bottom.SetActive (false);
        Allpowerprompt.SetActive (false);
        upgradepanel.SetActive(true);
        greedyadsObj.SetActive (false);
        if (ID < cars.Length)
        {
            if (ID == 0) {
                upgradeprompt [0].SetActive (true);
                UpgradeBarShowBUS1 ();
            } 
            else if (ID == 1) {
                upgradeprompt [1].SetActive (true);
                UpgradeBarShowBUS2 ();
            } 
            else if (ID == 2) {
                upgradeprompt [2].SetActive (true);
                UpgradeBarShowBUS3 ();
            } 
            else if (ID == 3) {
                upgradeprompt [3].SetActive (true);
                UpgradeBarShowBUS4 ();
            } 
            else if (ID == 4) {
                upgradeprompt [4].SetActive (true);
                UpgradeBarShowBUS5 ();
            } 
            else if (ID == 5) {
                print ("iiii");
                upgradeprompt [5].SetActive (true);
                UpgradeBarShowBUS6 ();
            }
        }
    }

    /// <summary>
    /// Opens the doors of the car at ID and closes every other car's. Unlike NextCar and PrevCar,
    /// it has no exception for index 4.
    /// </summary>
    public void doorAnimReset()
    {
         if (carsAnimation [ID] != null) {
                carsAnimation [ID].SetBool ("opendoor", true);
                carsAnimation [ID].SetBool ("closedoor", false);
            }
            
            for (int i = 0; i < carsAnimation.Length; i++) {
                if(i != ID ) {
                    carsAnimation [i].SetBool ("opendoor", false);
                    carsAnimation [i].SetBool ("closedoor", true);
                }
            }
    }
    /// <summary>
    /// Returns from upgrading: restores the garage UI, closes the upgrade panel and every per-car
    /// panel, and shows the ads object if RemoveAds is below 1.
    /// </summary>
    public void BackfromupgradetoGarage()
    {
        TopGarage.SetActive (true);
        next.SetActive (true);
        prev.SetActive (true);
        Bottom.SetActive (true);
        Allpowerprompt.SetActive (true);
        upgradepanel.SetActive(false);
        for (int i = 0; i < upgradeprompt.Length; i++)
        {
            upgradeprompt [i].SetActive (false);
        }
        if (PlayerPrefs.GetInt ("RemoveAds") < 1) {
            greedyadsObj.SetActive (true);
        } 
    }
	
#region BUS1_UpgradeAll_Functions
	/// <summary>
	/// Buys the next acceleration tier for car index 0, choosing the tier from the bar's fill. Up
	/// to 0.5 buys tier 1 for 500 coins (fill 0.58, stat 55); up to 0.6 buys tier 2 for 1000 (0.65,
	/// 60); up to 0.65 buys tier 3 for 1500 (0.72, 65). For example, at 0.58 the first test fails
	/// because 0.58 &gt; 0.5, and the second matches. At 0.72 nothing matches and nothing is
	/// charged. Too few coins for the matching tier also does nothing, since every later branch
	/// asks for more.
	/// </summary>
	public void BUS1_Acceleration()
	{
        print("1");
        // Each tier's upper limit accepts the fill the previous tier left. The bar's starting fill
        // therefore decides where purchases begin: a starting fill between 0.5 and 0.6 would open
        // at the 1000-coin tier.
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus1_AccelationFill_Bar.fillAmount <= 0.5f)
        {
            print("1");
            Bus1_AccelationFill_Bar.fillAmount = 0.58f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            AccelationValue.text = 1000.ToString();
                // The label is parsed back to an int and saved, so UpgradeBarShowBUS1 can restore
                // the same text later.
                PlayerPrefs.SetInt("1AcclerationShow" , int.Parse(AccelationValue.text));
                            PlayerPrefs.SetFloat("Bus1_AccelationFill_Bar" , Bus1_AccelationFill_Bar.fillAmount);
                // The stat goes under a key prefixed with CarID, for car 0 "0Accleration". NextCar
                // and PrevCar keep CarID equal to ID.
                PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 55);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus1_AccelationFill_Bar.fillAmount <= 0.6f)
        {
            print("2");
            Bus1_AccelationFill_Bar.fillAmount = 0.65f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("1AcclerationShow" , int.Parse(AccelationValue.text));
                PlayerPrefs.SetFloat("Bus1_AccelationFill_Bar" , Bus1_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 60);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus1_AccelationFill_Bar.fillAmount <= 0.65f)
        {
            print("3");
            Bus1_AccelationFill_Bar.fillAmount = 0.72f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            // Final tier: the label stays at 1500, the next-tier text is cleared and the button
            // dulled. The saved fill of 0.72 is what UpgradeBarShowBUS1 compares against to
            // restore this look.
            AccelationValue.text = 1500.ToString();
            AccelationValue_nextupdate.text = string.Empty;
            AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
            PlayerPrefs.SetInt("1AcclerationShow" , int.Parse(AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 65);
            PlayerPrefs.SetFloat("Bus1_AccelationFill_Bar" , Bus1_AccelationFill_Bar.fillAmount);
        }

	}
	/// <summary>
	/// Brake tiers for car index 0: up to 0.2 moves to 0.3 for 500 coins (stat 25), up to 0.3 moves
	/// to 0.45 for 1000 (28), and up to 0.45 moves to 0.5 for 1500 (32). A fill of 0.5 matches no
	/// branch, which ends brake upgrades for this car.
	/// </summary>
	public void BUS1_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && BrakeFill_Bar.fillAmount <= 0.2f)
        {
            BrakeFill_Bar.fillAmount = 0.3f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            BrakeFillValue.text = 1000.ToString();
                PlayerPrefs.SetInt("1BrakeShow" , int.Parse(BrakeFillValue.text));
                PlayerPrefs.SetFloat("Bus1_BrakeFill_Bar" , BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 25);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && BrakeFill_Bar.fillAmount <= 0.3f)
        {
            BrakeFill_Bar.fillAmount = 0.45f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("1BrakeShow" , int.Parse(BrakeFillValue.text));
                PlayerPrefs.SetFloat("Bus1_BrakeFill_Bar" , BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 28);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && BrakeFill_Bar.fillAmount <= 0.45f)
        {
            print("3");
            BrakeFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("1BrakeShow" , int.Parse(BrakeFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 32);
            PlayerPrefs.SetFloat("Bus1_BrakeFill_Bar" , BrakeFill_Bar.fillAmount);
            BrakeFillValue_nextupdate.text = string.Empty;
            BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
            
        }

    }
	/// <summary>
	/// Torque tiers for car index 0: up to 0.4 moves to 0.5 for 500 coins (stat 42), up to 0.5
	/// moves to 0.6 for 1000 (46), and up to 0.6 moves to 0.7 for 1500 (49). Example: at 0.5 the
	/// first limit of 0.4 fails and the second matches, costing 1000.
	/// </summary>
	public void BUS1_TOURQUE()
    {
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus1_TourqueFill_Bar.fillAmount <= 0.4f)
        {
            Bus1_TourqueFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus1_TourqueFillValue.text = 1000.ToString();
                PlayerPrefs.SetInt("1TorqueShow" , int.Parse(Bus1_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 42);
                PlayerPrefs.SetFloat("Bus1_TourqueFill_Bar" , Bus1_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus1_TourqueFill_Bar.fillAmount <= 0.5f)
        {
            Bus1_TourqueFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus1_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("1TorqueShow" , int.Parse(Bus1_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 46);

            PlayerPrefs.SetFloat("Bus1_TourqueFill_Bar" , Bus1_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus1_TourqueFill_Bar.fillAmount <= 0.6f)
        {
            Bus1_TourqueFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus1_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("1TorqueShow" , int.Parse(Bus1_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 49);

                PlayerPrefs.SetFloat("Bus1_TourqueFill_Bar" , Bus1_TourqueFill_Bar.fillAmount);
            Bus1_TourqueFillValue_nextupdate.text = string.Empty;
            Bus1_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion

#region BUS2_UpgradeAll_Functions

	/// <summary>
	/// Acceleration tiers for car index 1: up to 0.5 moves to 0.6 for 500 coins (stat 55), up to
	/// 0.6 moves to 0.7 for 1000 (62), and up to 0.7 moves to 0.8 for 1500 (66). At 0.8 no branch
	/// matches.
	/// </summary>
	public void BUS2_Acceleration()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus2_AccelationFill_Bar.fillAmount <= 0.5f)
        {
            print("1");
            Bus2_AccelationFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus2_AccelationValue.text = 1000.ToString();
                PlayerPrefs.SetInt("2AcclerationShow" , int.Parse(Bus2_AccelationValue.text));
            PlayerPrefs.SetFloat("Bus2_AccelationFill_Bar" , Bus2_AccelationFill_Bar.fillAmount);
            // The key is built from CarID at the time of the call, so with CarID 1 this writes
            // "1Accleration".
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 55);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus2_AccelationFill_Bar.fillAmount <= 0.6f)
        {
            print("2");
            Bus2_AccelationFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus2_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2AcclerationShow" , int.Parse(Bus2_AccelationValue.text));
            PlayerPrefs.SetFloat("Bus2_AccelationFill_Bar" , Bus2_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 62);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus2_AccelationFill_Bar.fillAmount <= 0.7f)
        {
            print("3");
            Bus2_AccelationFill_Bar.fillAmount = 0.8f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus2_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2AcclerationShow" , int.Parse(Bus2_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 66);
                PlayerPrefs.SetFloat("Bus2_AccelationFill_Bar" , Bus2_AccelationFill_Bar.fillAmount);
            Bus2_AccelationValue_nextupdate.text = string.Empty;
            Bus2_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Brake tiers for car index 1: up to 0.3 moves to 0.4 for 500 coins (stat 34), up to 0.4 moves
	/// to 0.5 for 1000 (38), and up to 0.5 moves to 0.6 for 1500 (42). The top fill of 0.6 is the
	/// limit UpgradeBarShowBUS2 dulls at.
	/// </summary>
	public void BUS2_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus2_BrakeFill_Bar.fillAmount <= 0.3f)
        {
            Bus2_BrakeFill_Bar.fillAmount = 0.4f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus2_BrakeFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("2BrakeShow" , int.Parse(Bus2_BrakeFillValue.text));
                PlayerPrefs.SetFloat("Bus2_BrakeFill_Bar" , Bus2_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 34);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus2_BrakeFill_Bar.fillAmount <= 0.4f)
        {
            Bus2_BrakeFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus2_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2BrakeShow" , int.Parse(Bus2_BrakeFillValue.text));
            PlayerPrefs.SetFloat("Bus2_BrakeFill_Bar" , Bus2_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 38);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus2_BrakeFill_Bar.fillAmount <= 0.5f)
        {
            print("3");
            Bus2_BrakeFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus2_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2BrakeShow" , int.Parse(Bus2_BrakeFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 42);
                PlayerPrefs.SetFloat("Bus2_BrakeFill_Bar" , Bus2_BrakeFill_Bar.fillAmount);
            Bus2_BrakeFillValue_nextupdate.text = string.Empty;
            Bus2_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Car 2 torque fills to 0.52, 0.6 and 0.7, with stat values 48, 52 and 56.
	/// </summary>
	public void BUS2_TOURQUE()
	{
        // The limits 0.42, 0.52 and 0.6 each accept the fill left by the tier before, so the three
        // tiers can only be bought in order.
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus2_TourqueFill_Bar.fillAmount <= 0.42f)
        {
            Bus2_TourqueFill_Bar.fillAmount = 0.52f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus2_TourqueFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("2TorqueShow" , int.Parse(Bus2_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 48);
                PlayerPrefs.SetFloat("Bus2_TourqueFill_Bar" , Bus2_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus2_TourqueFill_Bar.fillAmount <= 0.52f)
        {
            Bus2_TourqueFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus2_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2TorqueShow" , int.Parse(Bus2_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 52);
                PlayerPrefs.SetFloat("Bus2_TourqueFill_Bar" , Bus2_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus2_TourqueFill_Bar.fillAmount <= 0.6f)
        {
            Bus2_TourqueFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus2_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("2TorqueShow" , int.Parse(Bus2_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 56);
                PlayerPrefs.SetFloat("Bus2_TourqueFill_Bar" , Bus2_TourqueFill_Bar.fillAmount);
            Bus2_TourqueFillValue_nextupdate.text = string.Empty;
            Bus2_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion

#region BUS3_UpgradeAll_Functions

	/// <summary>
	/// Acceleration tiers for car index 2: up to 0.5 moves to 0.6 for 500 coins (stat 58), up to
	/// 0.6 moves to 0.7 for 1000 (62), and up to 0.7 moves to 0.85 for 1500 (66). The last step is
	/// larger than the earlier ones, and 0.85 passes the 0.8 test in UpgradeBarShowBUS3.
	/// </summary>
	public void BUS3_Acceleration()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus3_AccelationFill_Bar.fillAmount <= 0.5f)
        {
            print("1");
            Bus3_AccelationFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus3_AccelationValue.text = 1000.ToString();
                PlayerPrefs.SetInt("3AcclerationShow" , int.Parse(Bus3_AccelationValue.text));
            PlayerPrefs.SetFloat("Bus3_AccelationFill_Bar" , Bus3_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 58);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus3_AccelationFill_Bar.fillAmount <= 0.6f)
        {
            print("2");
            Bus3_AccelationFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus3_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3AcclerationShow" , int.Parse(Bus3_AccelationValue.text));
            PlayerPrefs.SetFloat("Bus3_AccelationFill_Bar" , Bus3_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 62);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus3_AccelationFill_Bar.fillAmount <= 0.7f)
        {
            print("3");
            Bus3_AccelationFill_Bar.fillAmount = 0.85f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus3_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3AcclerationShow" , int.Parse(Bus3_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 66);
                PlayerPrefs.SetFloat("Bus3_AccelationFill_Bar" , Bus3_AccelationFill_Bar.fillAmount);
            Bus3_AccelationValue_nextupdate.text = string.Empty;
            Bus3_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Brake tiers for car index 2 use the same limits, fills and stat values as car index 1: 0.4,
	/// 0.5 and 0.6, with stats 34, 38 and 42.
	/// </summary>
	public void BUS3_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus3_BrakeFill_Bar.fillAmount <= 0.3f)
        {
            Bus3_BrakeFill_Bar.fillAmount = 0.4f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus3_BrakeFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("3BrakeShow" , int.Parse(Bus3_BrakeFillValue.text));
            PlayerPrefs.SetFloat("Bus3_BrakeFill_Bar" , Bus3_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 34);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus3_BrakeFill_Bar.fillAmount <= 0.4f)
        {
            Bus3_BrakeFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus3_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3BrakeShow" , int.Parse(Bus3_BrakeFillValue.text));
            PlayerPrefs.SetFloat("Bus3_BrakeFill_Bar" , Bus3_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 38);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus3_BrakeFill_Bar.fillAmount <= 0.5f)
        {
            print("3");
            Bus3_BrakeFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus3_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3BrakeShow" , int.Parse(Bus3_BrakeFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 42);
                PlayerPrefs.SetFloat("Bus3_BrakeFill_Bar" , Bus3_BrakeFill_Bar.fillAmount);
            Bus3_BrakeFillValue_nextupdate.text = string.Empty;
            Bus3_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
            
        }

    }
    /// <summary>
    /// Torque tiers for car index 2 match car index 1: fills 0.52, 0.6 and 0.7 with stats 48, 52
    /// and 56, for 500, 1000 and 1500 coins.
    /// </summary>
    public void BUS3_TOURQUE()
    {
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus3_TourqueFill_Bar.fillAmount <= 0.42f)
        {
            Bus3_TourqueFill_Bar.fillAmount = 0.52f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus3_TourqueFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("3TorqueShow" , int.Parse(Bus3_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 48);
                PlayerPrefs.SetFloat("Bus3_TourqueFill_Bar" , Bus3_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus3_TourqueFill_Bar.fillAmount <= 0.52f)
        {
            Bus3_TourqueFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus3_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3TorqueShow" , int.Parse(Bus3_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 52);
                PlayerPrefs.SetFloat("Bus3_TourqueFill_Bar" , Bus3_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus3_TourqueFill_Bar.fillAmount <= 0.6f)
        {
            Bus3_TourqueFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus3_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("3TorqueShow" , int.Parse(Bus3_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 56);
                PlayerPrefs.SetFloat("Bus3_TourqueFill_Bar" , Bus3_TourqueFill_Bar.fillAmount);
            Bus3_TourqueFillValue_nextupdate.text = string.Empty;
            Bus3_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion

#region BUS4_UpgradeAll_Functions

	/// <summary>
	/// Acceleration tiers for car index 3: up to 0.5 moves to 0.6 for 500 coins (stat 55), up to
	/// 0.6 moves to 0.7 for 1000 (62), and up to 0.7 moves to 0.8 for 1500 (66).
	/// </summary>
	public void BUS4_Acceleration()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus4_AccelationFill_Bar.fillAmount <= 0.5f)
        {
            print("1");
            Bus4_AccelationFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus4_AccelationValue.text = 1000.ToString();
                PlayerPrefs.SetInt("4AcclerationShow" , int.Parse(Bus4_AccelationValue.text));

            PlayerPrefs.SetFloat("Bus4_AccelationFill_Bar" , Bus4_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 55);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus4_AccelationFill_Bar.fillAmount <= 0.6f)
        {
            print("2");
            Bus4_AccelationFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus4_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4AcclerationShow" , int.Parse(Bus4_AccelationValue.text));
            PlayerPrefs.SetFloat("Bus4_AccelationFill_Bar" , Bus4_AccelationFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 62);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus4_AccelationFill_Bar.fillAmount <= 0.7f)
        {
            print("3");
            Bus4_AccelationFill_Bar.fillAmount = 0.8f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus4_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4AcclerationShow" , int.Parse(Bus4_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 66);
                PlayerPrefs.SetFloat("Bus4_AccelationFill_Bar" , Bus4_AccelationFill_Bar.fillAmount);
            Bus4_AccelationValue_nextupdate.text = string.Empty;
            Bus4_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Brake tiers for car index 3: fills 0.4, 0.5 and 0.6 with stats 34, 38 and 42, for 500, 1000
	/// and 1500 coins.
	/// </summary>
	public void BUS4_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus4_BrakeFill_Bar.fillAmount <= 0.3f)
        {
            Bus4_BrakeFill_Bar.fillAmount = 0.4f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus4_BrakeFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("4BrakeShow" , int.Parse(Bus4_BrakeFillValue.text));
            PlayerPrefs.SetFloat("Bus4_BrakeFill_Bar" , Bus4_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 34);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus4_BrakeFill_Bar.fillAmount <= 0.4f)
        {
            Bus4_BrakeFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus4_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4BrakeShow" , int.Parse(Bus4_BrakeFillValue.text));
            PlayerPrefs.SetFloat("Bus4_BrakeFill_Bar" , Bus4_BrakeFill_Bar.fillAmount);
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 38);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus4_BrakeFill_Bar.fillAmount <= 0.5f)
        {
            print("3");
            Bus4_BrakeFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus4_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4BrakeShow" , int.Parse(Bus4_BrakeFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 42);
                PlayerPrefs.SetFloat("Bus4_BrakeFill_Bar" , Bus4_BrakeFill_Bar.fillAmount);
            Bus4_BrakeFillValue_nextupdate.text = string.Empty;
            Bus4_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	
	}
	/// <summary>
	/// Torque tiers for car index 3: limits 0.42, 0.52 and 0.6 lead to fills 0.52, 0.6 and 0.7 with
	/// stats 48, 52 and 56.
	/// </summary>
	public void BUS4_TOURQUE()
	{ 
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus4_TourqueFill_Bar.fillAmount <= 0.42f)
        {
            Bus4_TourqueFill_Bar.fillAmount = 0.52f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus4_TourqueFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("4TorqueShow" , int.Parse(Bus4_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 48);
                PlayerPrefs.SetFloat("Bus4_TourqueFill_Bar" , Bus4_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus4_TourqueFill_Bar.fillAmount <= 0.52f)
        {
            Bus4_TourqueFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus4_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4TorqueShow" , int.Parse(Bus4_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 52);
                PlayerPrefs.SetFloat("Bus4_TourqueFill_Bar" , Bus4_TourqueFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus4_TourqueFill_Bar.fillAmount <= 0.6f)
        {
            Bus4_TourqueFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus4_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("4TorqueShow" , int.Parse(Bus4_TourqueFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 56);
                PlayerPrefs.SetFloat("Bus4_TourqueFill_Bar" , Bus4_TourqueFill_Bar.fillAmount);
            Bus4_TourqueFillValue_nextupdate.text = string.Empty;
            Bus4_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion

#region BUS5_UpgradeAll_Functions

	/// <summary>
	/// Acceleration tiers for car index 4 start higher: up to 0.64 moves to 0.7 for 500 coins (stat
	/// 68), up to 0.7 moves to 0.78 for 1000 (72), and up to 0.78 moves to 0.88 for 1500 (75).
	/// Example: a fresh bar at 0.6 passes the first limit, and after that purchase the 0.7 fill
	/// matches the second.
	/// </summary>
	public void BUS5_Acceleration()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus5_AccelationFill_Bar.fillAmount <= 0.64f)
        {
            print("51");
            Bus5_AccelationFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus5_AccelationValue.text = 1000.ToString();
                PlayerPrefs.SetInt("5AcclerationShow" , int.Parse(Bus5_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 68);
            PlayerPrefs.SetFloat("Bus5_AccelationFill_Bar" , Bus5_AccelationFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus5_AccelationFill_Bar.fillAmount <= 0.7f)
        {
            print("52");
            Bus5_AccelationFill_Bar.fillAmount = 0.78f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus5_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("5AcclerationShow" , int.Parse(Bus5_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 72);
            PlayerPrefs.SetFloat("Bus5_AccelationFill_Bar" , Bus5_AccelationFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus5_AccelationFill_Bar.fillAmount <= 0.78f)
        {
            print("53");
            Bus5_AccelationFill_Bar.fillAmount = 0.88f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus5_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("5AcclerationShow" , int.Parse(Bus5_AccelationValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 75);
                PlayerPrefs.SetFloat("Bus5_AccelationFill_Bar" , Bus5_AccelationFill_Bar.fillAmount);
            Bus5_AccelationValue_nextupdate.text = string.Empty;
            Bus5_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Brake tiers for car index 4: up to 0.4 moves to 0.5 for 500 coins (stat 45), up to 0.5 moves
	/// to 0.6 for 1000 (48), and up to 0.6 moves to 0.7 for 1500 (54).
	/// </summary>
	public void BUS5_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus5_BrakeFill_Bar.fillAmount <= 0.4f)
        {
            Bus5_BrakeFill_Bar.fillAmount = 0.5f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus5_BrakeFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("5BrakeShow" , int.Parse(Bus5_BrakeFillValue.text));
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 45);
                PlayerPrefs.SetFloat("Bus5_BrakeFill_Bar" , Bus5_BrakeFill_Bar.fillAmount);
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus5_BrakeFill_Bar.fillAmount <= 0.5f)
        {
            Bus5_BrakeFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus5_BrakeFillValue.text = 1500.ToString();
            // Here the stat and fill are saved before the show value. Each is a separate key, so
            // the order does not change the stored result.
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 48);
                PlayerPrefs.SetFloat("Bus5_BrakeFill_Bar" , Bus5_BrakeFill_Bar.fillAmount);
                PlayerPrefs.SetInt("5BrakeShow" , int.Parse(Bus5_BrakeFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus5_BrakeFill_Bar.fillAmount <= 0.6f)
        {
            Bus5_BrakeFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus5_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 54);
            PlayerPrefs.SetFloat("Bus5_BrakeFill_Bar" , Bus5_BrakeFill_Bar.fillAmount);
            Bus5_BrakeFillValue_nextupdate.text = string.Empty;
            Bus5_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
            PlayerPrefs.SetInt("5BrakeShow" , int.Parse(Bus5_BrakeFillValue.text));
        }

    }
    /// <summary>
    /// Torque tiers for car index 4: up to 0.5 moves to 0.55 for 500 coins (stat 52), up to 0.55
    /// moves to 0.65 for 1000 (54), and up to 0.65 moves to 0.78 for 1500 (56).
    /// </summary>
    public void BUS5_TOURQUE()
    {
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus5_TourqueFill_Bar.fillAmount <= 0.5f)
        {
            Bus5_TourqueFill_Bar.fillAmount = 0.55f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus5_TourqueFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 52);
                PlayerPrefs.SetFloat("Bus5_TourqueFill_Bar" , Bus5_TourqueFill_Bar.fillAmount);
            PlayerPrefs.SetInt("5TorqueShow" , int.Parse(Bus5_TourqueFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus5_TourqueFill_Bar.fillAmount <= 0.55f)
        {
            Bus5_TourqueFill_Bar.fillAmount = 0.65f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus5_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 54);
                PlayerPrefs.SetFloat("Bus5_TourqueFill_Bar" , Bus5_TourqueFill_Bar.fillAmount);
            PlayerPrefs.SetInt("5TorqueShow" , int.Parse(Bus5_TourqueFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus5_TourqueFill_Bar.fillAmount <= 0.65f)
        {
            Bus5_TourqueFill_Bar.fillAmount = 0.78f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus5_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 56);
            PlayerPrefs.SetFloat("Bus5_TourqueFill_Bar" , Bus5_TourqueFill_Bar.fillAmount);
            PlayerPrefs.SetInt("5TorqueShow" , int.Parse(Bus5_TourqueFillValue.text));
            Bus5_TourqueFillValue_nextupdate.text = string.Empty;
            Bus5_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion

#region BUS6_UpgradeAll_Functions

	/// <summary>
	/// Acceleration tiers for car index 5: up to 0.6 moves to 0.7 for 500 coins (stat 74), up to
	/// 0.7 moves to 0.8 for 1000 (78), and up to 0.8 moves to 0.9 for 1500 (80).
	/// </summary>
	public void BUS6_Acceleration()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus6_AccelationFill_Bar.fillAmount <= 0.6f)
        {
            Bus6_AccelationFill_Bar.fillAmount = 0.7f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus6_AccelationValue.text = 1000.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 74);
            PlayerPrefs.SetFloat("Bus6_AccelationFill_Bar" , Bus6_AccelationFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6AcclerationShow" , int.Parse(Bus6_AccelationValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus6_AccelationFill_Bar.fillAmount <= 0.7f)
        {
            Bus6_AccelationFill_Bar.fillAmount = 0.8f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus6_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 78);
                PlayerPrefs.SetFloat("Bus6_AccelationFill_Bar" , Bus6_AccelationFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6AcclerationShow" , int.Parse(Bus6_AccelationValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus6_AccelationFill_Bar.fillAmount <= 0.8f)
        {
            Bus6_AccelationFill_Bar.fillAmount = 0.9f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus6_AccelationValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Accleration", 80);
                PlayerPrefs.SetFloat("Bus6_AccelationFill_Bar" , Bus6_AccelationFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6AcclerationShow" , int.Parse(Bus6_AccelationValue.text));
            Bus6_AccelationValue_nextupdate.text = string.Empty;
            Bus6_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }

	}
	/// <summary>
	/// Brake tiers for car index 5: up to 0.45 moves to 0.55 for 500 coins (stat 48), up to 0.55
	/// moves to 0.65 for 1000 (52), and up to 0.65 moves to 0.75 for 1500 (55).
	/// </summary>
	public void Bus6_BRAKES()
	{
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus6_BrakeFill_Bar.fillAmount <= 0.45f)
        {
            Bus6_BrakeFill_Bar.fillAmount = 0.55f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus6_BrakeFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 48);
                PlayerPrefs.SetFloat("Bus6_BrakeFill_Bar" , Bus6_BrakeFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6BrakeShow" , int.Parse(Bus6_BrakeFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus6_BrakeFill_Bar.fillAmount <= 0.55f)
        {
            Bus6_BrakeFill_Bar.fillAmount = 0.65f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus6_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 52);
                PlayerPrefs.SetFloat("Bus6_BrakeFill_Bar" , Bus6_BrakeFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6BrakeShow" , int.Parse(Bus6_BrakeFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus6_BrakeFill_Bar.fillAmount <= 0.65f)
        {
            Bus6_BrakeFill_Bar.fillAmount = 0.75f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus6_BrakeFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Brake", 55);
                PlayerPrefs.SetFloat("Bus6_BrakeFill_Bar" , Bus6_BrakeFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6BrakeShow" , int.Parse(Bus6_BrakeFillValue.text));
            Bus6_BrakeFillValue_nextupdate.text = string.Empty;
            Bus6_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }

    }
    /// <summary>
    /// Torque tiers for car index 5: up to 0.5 moves to 0.6 for 500 coins (stat 52), up to 0.6
    /// moves to 0.68 for 1000 (55), and up to 0.68 moves to 0.78 for 1500 (57).
    /// </summary>
    public void Bus6_TOURQUE()
    {
        if (PlayerPrefs.GetInt("Tcoins") >= 500 && Bus6_TourqueFill_Bar.fillAmount <= 0.5f)
        {
            Bus6_TourqueFill_Bar.fillAmount = 0.6f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 500);
            Bus6_TourqueFillValue.text = 1000.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 52);
                PlayerPrefs.SetFloat("Bus6_TourqueFill_Bar" , Bus6_TourqueFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6TorqueShow" , int.Parse(Bus6_TourqueFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1000 && Bus6_TourqueFill_Bar.fillAmount <= 0.6f)
        {
            Bus6_TourqueFill_Bar.fillAmount = 0.68f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1000);
            Bus6_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 55);
                PlayerPrefs.SetFloat("Bus6_TourqueFill_Bar" , Bus6_TourqueFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6TorqueShow" , int.Parse(Bus6_TourqueFillValue.text));
        }
        else if (PlayerPrefs.GetInt("Tcoins") >= 1500 && Bus6_TourqueFill_Bar.fillAmount <= 0.68f)
        {
            Bus6_TourqueFill_Bar.fillAmount = 0.78f;
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 1500);
            Bus6_TourqueFillValue.text = 1500.ToString();
            PlayerPrefs.SetInt("" + PlayerPrefs.GetInt("CarID") + "Torque", 57);
                PlayerPrefs.SetFloat("Bus6_TourqueFill_Bar" , Bus6_TourqueFill_Bar.fillAmount);
                PlayerPrefs.SetInt("6TorqueShow" , int.Parse(Bus6_TourqueFillValue.text));
            Bus6_TourqueFillValue_nextupdate.text = string.Empty;
            Bus6_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
    }
#endregion
/// <summary>
/// Restores car index 0's bars and labels when its upgrade panel opens. A stat with no saved fill
/// has never been upgraded: its label is set to 500 and saved, and the bar keeps its starting fill.
/// A stat with a saved fill gets both fill and label back. Finally, each stat whose saved fill has
/// reached its top tier gets the maxed look again.
/// </summary>
void UpgradeBarShowBUS1(){

        // First visit is decided by the fill key, not the show key, because this method writes the
        // show key itself on the first visit.
        if (!PlayerPrefs.HasKey("Bus1_AccelationFill_Bar"))
        {
            // Nothing is stored under the fill key here, so the key stays absent until the first
            // purchase, and the first-visit branch runs each time until then.
            PlayerPrefs.GetFloat("Bus1_AccelationFill_Bar", Bus1_AccelationFill_Bar.fillAmount);
            AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("1AcclerationShow" , int.Parse(AccelationValue.text));
        }
        else{
                AccelationValue.text = PlayerPrefs.GetInt("1AcclerationShow").ToString();
                Bus1_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus1_AccelationFill_Bar");
            }
        if (!PlayerPrefs.HasKey("Bus1_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus1_BrakeFill_Bar", BrakeFill_Bar.fillAmount);
            BrakeFillValue.text = 500.ToString();
            PlayerPrefs.SetInt("1BrakeShow" , int.Parse(BrakeFillValue.text));
        }
        else{
            BrakeFillValue.text = PlayerPrefs.GetInt("1BrakeShow").ToString();
                BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus1_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus1_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus1_TourqueFill_Bar", Bus1_TourqueFill_Bar.fillAmount);
            Bus1_TourqueFillValue.text = 500.ToString();
            PlayerPrefs.SetInt("1TorqueShow" , int.Parse(Bus1_TourqueFillValue.text));
        }
        else
        {
                Bus1_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus1_TourqueFill_Bar");
            Bus1_TourqueFillValue.text = PlayerPrefs.GetInt("1TorqueShow").ToString();
        }
        // An absent fill key reads as 0, so stats never bought fail these tests. The limits 0.72,
        // 0.5 and 0.7 equal the fills set by the top tiers of the three BUS1 methods.
        if ((PlayerPrefs.GetFloat("Bus1_AccelationFill_Bar") >= 0.72f) && (AccelationValue != null))
        {
                AccelationValue_nextupdate.text = string.Empty;
            AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus1_BrakeFill_Bar") >= 0.5f))
        {
            BrakeFillValue_nextupdate.text = string.Empty;
            BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus1_TourqueFill_Bar")  >= 0.7f))
        {
            Bus1_TourqueFillValue_nextupdate.text = string.Empty;
            Bus1_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
}

    /// <summary>
    /// Same restore steps for car index 1, using the Bus2_ fill keys and the 2-prefixed show keys.
    /// </summary>
    void UpgradeBarShowBUS2(){

        if (!PlayerPrefs.HasKey("Bus2_AccelationFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus2_AccelationFill_Bar", Bus2_AccelationFill_Bar.fillAmount);
            Bus2_AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("2AcclerationShow" , int.Parse(Bus2_AccelationValue.text));
        }
        else{
                Bus2_AccelationValue.text = PlayerPrefs.GetInt("2AcclerationShow").ToString();
                Bus2_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus2_AccelationFill_Bar");
            }
        if (!PlayerPrefs.HasKey("Bus2_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus2_BrakeFill_Bar", Bus2_BrakeFill_Bar.fillAmount);
            Bus2_BrakeFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("2BrakeShow" , int.Parse(Bus2_BrakeFillValue.text));
        }
        else{
            Bus2_BrakeFillValue.text = PlayerPrefs.GetInt("2BrakeShow").ToString();
                Bus2_BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus2_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus2_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus2_TourqueFill_Bar", Bus2_TourqueFill_Bar.fillAmount);
            Bus2_TourqueFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("2TorqueShow" , int.Parse(Bus2_TourqueFillValue.text));
        }
        else
        {
              Bus2_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus2_TourqueFill_Bar");
              Bus2_TourqueFillValue.text = PlayerPrefs.GetInt("2TorqueShow").ToString();
        }
        // The dull-button limits equal the fill that each top tier sets: acceleration 0.8, brakes
        // 0.6 and torque 0.7.
        if ((PlayerPrefs.GetFloat("Bus2_AccelationFill_Bar") >= 0.8f))
        {
                Bus2_AccelationValue_nextupdate.text = string.Empty;
            Bus2_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus2_BrakeFill_Bar") >= 0.6f))
        {
            Bus2_BrakeFillValue_nextupdate.text = string.Empty;
            Bus2_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus2_TourqueFill_Bar")  >= 0.7f))
        {
            Bus2_TourqueFillValue_nextupdate.text = string.Empty;
            Bus2_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
    }

    /// <summary>
    /// Same restore steps for car index 2, using the Bus3_ fill keys and the 3-prefixed show keys.
    /// </summary>
    void UpgradeBarShowBUS3(){

        if (!PlayerPrefs.HasKey("Bus3_AccelationFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus3_AccelationFill_Bar", Bus3_AccelationFill_Bar.fillAmount);
            Bus3_AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("3AcclerationShow" , int.Parse(Bus3_AccelationValue.text));
            print(" bbbbb"+ PlayerPrefs.GetInt("3AcclerationShow")+ "ppp" + Bus3_AccelationValue.text);
        }
        else{
                Bus3_AccelationValue.text = PlayerPrefs.GetInt("3AcclerationShow").ToString();
                Bus3_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus3_AccelationFill_Bar");
            print(PlayerPrefs.GetInt("3AcclerationShow")+ "ppp" + Bus3_AccelationValue.text);
        }
        if (!PlayerPrefs.HasKey("Bus3_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus3_BrakeFill_Bar", Bus3_BrakeFill_Bar.fillAmount);
            Bus3_BrakeFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("3BrakeShow" , int.Parse(Bus3_BrakeFillValue.text));
        }
        else{
            Bus3_BrakeFillValue.text = PlayerPrefs.GetInt("3BrakeShow").ToString();
                Bus3_BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus3_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus3_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus3_TourqueFill_Bar", Bus3_TourqueFill_Bar.fillAmount);
            Bus3_TourqueFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("3TorqueShow" , int.Parse(Bus3_TourqueFillValue.text));
        }
        else
        {
              Bus3_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus3_TourqueFill_Bar");
              Bus3_TourqueFillValue.text = PlayerPrefs.GetInt("3TorqueShow").ToString();
        }
        // The 0.8 limit lies above tier 2's fill of 0.7 and below the top fill of 0.85, so only a
        // maxed acceleration matches.
        if ((PlayerPrefs.GetFloat("Bus3_AccelationFill_Bar") >= 0.8f))
        {
                Bus3_AccelationValue_nextupdate.text = string.Empty;
            Bus3_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus3_BrakeFill_Bar") >= 0.6f))
        {
            Bus3_BrakeFillValue_nextupdate.text = string.Empty;
            Bus3_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus3_TourqueFill_Bar")  >= 0.7f))
        {
            Bus3_TourqueFillValue_nextupdate.text = string.Empty;
            Bus3_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
    }

    /// <summary>
    /// Same restore steps for car index 3, using the Bus4_ fill keys and the 4-prefixed show keys;
    /// its top fills are 0.8, 0.6 and 0.7.
    /// </summary>
    void UpgradeBarShowBUS4(){

        if (!PlayerPrefs.HasKey("Bus4_AccelationFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus4_AccelationFill_Bar", Bus4_AccelationFill_Bar.fillAmount);
            Bus4_AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("4AcclerationShow" , int.Parse(Bus4_AccelationValue.text));
            print(" bbbbb"+ PlayerPrefs.GetInt("4AcclerationShow")+ "ppp" + Bus4_AccelationValue.text);
        }
        else{
                Bus4_AccelationValue.text = PlayerPrefs.GetInt("4AcclerationShow").ToString();
                Bus4_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus4_AccelationFill_Bar");
            print(PlayerPrefs.GetInt("4AcclerationShow")+ "ppp" + Bus4_AccelationValue.text);
        }
        if (!PlayerPrefs.HasKey("Bus4_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus4_BrakeFill_Bar", Bus4_BrakeFill_Bar.fillAmount);
            Bus4_BrakeFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("4BrakeShow" , int.Parse(Bus4_BrakeFillValue.text));
        }
        else{
            Bus4_BrakeFillValue.text = PlayerPrefs.GetInt("4BrakeShow").ToString();
                Bus4_BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus4_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus4_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus4_TourqueFill_Bar", Bus4_TourqueFill_Bar.fillAmount);
            Bus4_TourqueFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("4TorqueShow" , int.Parse(Bus4_TourqueFillValue.text));
        }
        else
        {
              Bus4_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus4_TourqueFill_Bar");
              Bus4_TourqueFillValue.text = PlayerPrefs.GetInt("4TorqueShow").ToString();
        }
        if ((PlayerPrefs.GetFloat("Bus4_AccelationFill_Bar") >= 0.8f))
        {
                Bus4_AccelationValue_nextupdate.text = string.Empty;
            Bus4_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus4_BrakeFill_Bar") >= 0.6f))
        {
            Bus4_BrakeFillValue_nextupdate.text = string.Empty;
            Bus4_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus4_TourqueFill_Bar")  >= 0.7f))
        {
            Bus4_TourqueFillValue_nextupdate.text = string.Empty;
            Bus4_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
    }

    /// <summary>
    /// Same restore steps for car index 4, using the Bus5_ fill keys and the 5-prefixed show keys.
    /// </summary>
    void UpgradeBarShowBUS5(){

        if (!PlayerPrefs.HasKey("Bus5_AccelationFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus5_AccelationFill_Bar", Bus5_AccelationFill_Bar.fillAmount);
            Bus5_AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("5AcclerationShow" , int.Parse(Bus5_AccelationValue.text));
            print(" bbbbb,,,,,,,,,,,,,,,,,,,,"+ PlayerPrefs.GetInt("5AcclerationShow")+ "ppp" + Bus5_AccelationValue.text);
        }
        else{
                Bus5_AccelationValue.text = PlayerPrefs.GetInt("5AcclerationShow").ToString();
                Bus5_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus5_AccelationFill_Bar");
            print("!!!!!!!!!!!!!!!!!!!"+ PlayerPrefs.GetInt("5AcclerationShow")+ "ppp" + Bus5_AccelationValue.text);
        }
        if (!PlayerPrefs.HasKey("Bus5_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus5_BrakeFill_Bar", Bus5_BrakeFill_Bar.fillAmount);
            Bus5_BrakeFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("5BrakeShow" , int.Parse(Bus5_BrakeFillValue.text));
        }
        else{
            Bus5_BrakeFillValue.text = PlayerPrefs.GetInt("5BrakeShow").ToString();
                Bus5_BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus5_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus5_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus5_TourqueFill_Bar", Bus5_TourqueFill_Bar.fillAmount);
            Bus5_TourqueFillValue.text = 500.ToString();
                PlayerPrefs.SetInt("5TorqueShow" , int.Parse(Bus5_TourqueFillValue.text));
        }
        else
        {
              Bus5_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus5_TourqueFill_Bar");
              Bus5_TourqueFillValue.text = PlayerPrefs.GetInt("5TorqueShow").ToString();
        }
        // The limits 0.88, 0.7 and 0.78 equal the top-tier fills of BUS5_Acceleration, BUS5_BRAKES
        // and BUS5_TOURQUE.
        if ((PlayerPrefs.GetFloat("Bus5_AccelationFill_Bar") >= 0.88f))
        {
                Bus5_AccelationValue_nextupdate.text = string.Empty;
            Bus5_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus5_BrakeFill_Bar") >= 0.7f))
        {
            Bus5_BrakeFillValue_nextupdate.text = string.Empty;
            Bus5_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus5_TourqueFill_Bar")  >= 0.78f))
        {
            Bus5_TourqueFillValue_nextupdate.text = string.Empty;
            Bus5_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
    }

    /// <summary>
    /// Same restore steps for car index 5, using the Bus6_ fill keys and the 6-prefixed show keys.
    /// </summary>
    void UpgradeBarShowBUS6(){

        if (!PlayerPrefs.HasKey("Bus6_AccelationFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus6_AccelationFill_Bar", Bus6_AccelationFill_Bar.fillAmount);
            Bus6_AccelationValue.text = 500.ToString();
                PlayerPrefs.SetInt("6AcclerationShow" , int.Parse(Bus6_AccelationValue.text));
            print(" bbbbb"+ PlayerPrefs.GetInt("6AcclerationShow")+ "ppp" + Bus6_AccelationValue.text);
        }
        else{
                Bus6_AccelationValue.text = PlayerPrefs.GetInt("6AcclerationShow").ToString();
            Bus6_AccelationFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus6_AccelationFill_Bar");
            print(PlayerPrefs.GetInt("6AcclerationShow")+ "ppp" + Bus6_AccelationValue.text);
        }
        if (!PlayerPrefs.HasKey("Bus6_BrakeFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus6_BrakeFill_Bar", Bus6_BrakeFill_Bar.fillAmount);
            Bus6_BrakeFillValue.text = 500.ToString();
            PlayerPrefs.SetInt("6BrakeShow" , int.Parse(Bus6_BrakeFillValue.text));
        }
        else{
            Bus6_BrakeFillValue.text = PlayerPrefs.GetInt("6BrakeShow").ToString();
            Bus6_BrakeFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus6_BrakeFill_Bar");
        }
        if (!PlayerPrefs.HasKey("Bus6_TourqueFill_Bar"))
        {
            PlayerPrefs.GetFloat("Bus6_TourqueFill_Bar", Bus6_TourqueFill_Bar.fillAmount);
            Bus6_TourqueFillValue.text = 500.ToString();
            PlayerPrefs.SetInt("6TorqueShow" , int.Parse(Bus6_TourqueFillValue.text));
        }
        else
        {
              Bus6_TourqueFill_Bar.fillAmount = PlayerPrefs.GetFloat("Bus6_TourqueFill_Bar");
              Bus6_TourqueFillValue.text = PlayerPrefs.GetInt("6TorqueShow").ToString();
        }
        // The limits 0.9, 0.75 and 0.78 equal the top-tier fills of BUS6_Acceleration, Bus6_BRAKES
        // and Bus6_TOURQUE.
        if ((PlayerPrefs.GetFloat("Bus6_AccelationFill_Bar") >= 0.9f))
        {
                Bus6_AccelationValue_nextupdate.text = string.Empty;
            Bus6_AccelationValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus6_BrakeFill_Bar") >= 0.75f))
        {
            Bus6_BrakeFillValue_nextupdate.text = string.Empty;
            Bus6_BrakeFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        if ((PlayerPrefs.GetFloat("Bus6_TourqueFill_Bar")  >= 0.78f))
        {
            Bus6_TourqueFillValue_nextupdate.text = string.Empty;
            Bus6_TourqueFillValue.GetComponentInParent<Image>().sprite = dull_button;
        }
        
    }
}

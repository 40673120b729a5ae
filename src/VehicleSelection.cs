/*
 * Shows one vehicle from GOList at a time, cycling with wrap-around through buttons or the arrow
 * keys. Background, stats and cash are refreshed every frame from _currentID. Ownership of
 * vehicles 1 to 3 is kept in the PlayerPrefs flags Vehicle2 to Vehicle4. After each move, setLocks
 * turns these flags into isVehicleLocked and the lock overlay, and unlockFunction buys the shown
 * vehicle by deducting its price from totalScore. Each move also saves the index as SelectedTruck,
 * and isBusLocked blocks navigation while the locked dialog is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class VehicleSelection : MonoBehaviour {
    public Image backGround;
    public Sprite[] imageBack;
    public GameObject[] GOList;
    /// <summary>
    /// Index of the shown vehicle in GOList. It also indexes imageBack, so that array needs at
    /// least as many entries.
    /// </summary>
    int _currentID = 0;
    public Texture Gun1Texture;
    public Texture Gun2Texture;
    public Renderer planeRenderer;
    public Transform GOLocationSpot;
    public Text totalCash;
    public Text handling;
    public Text suspension;
    public Text topSpeed;
    public Text price;
    /// <summary>
    /// Cached copy of the saved totalScore, shown in totalCash and refreshed after each purchase.
    /// </summary>
    private int totalEarning;
    public GameObject lockedInfo;
    public GameObject[] lockedBuses;
    public int bus1Price ;
    public int bus2Price ;
    public int bus3Price;
    public int bus4Price ;
    public GameObject diaBusLocked;
    /// <summary>
    /// True while the locked dialog is open. Update, ShowNext and ShowPrevious ignore input until
    /// ButtonOK clears it.
    /// </summary>
    public bool isBusLocked;
    /// <summary>
    /// isVehicleLocked holds whether the shown vehicle is unbought and blocks Play.
    /// </summary>
    bool isPlayTrue, isVehicleLocked;

    public void BackButton() {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    // Use this for initialization
    void Start () {
        AdsTest._ShowAdMobBanner();
        // The VehSelectionAds flag alternates each visit between an AdMob interstitial and a Unity
        // ad.
        if (PlayerPrefs.GetInt("VehSelectionAds") == 0)
        {
           
            AdsTest._ShowAdmobIntertitial();
            
            PlayerPrefs.SetInt("VehSelectionAds", 1);
        }
        else
        {
            StartCoroutine(ShowUnityAdWhenReady());
            PlayerPrefs.SetInt("VehSelectionAds", 0);
        }
        
        isVehicleLocked = false;
        totalEarning = PlayerPrefs.GetInt("totalScore");
        // Each visit starts on vehicle 0, which setLocks treats as always unlocked.
        PlayerPrefs.SetInt("SelectedTruck",0);
        _currentID = 0;
        if (GOLocationSpot == null)
        {
            GOLocationSpot = transform;
        }
        // All vehicles are hidden first, so only the one ShowID activates is visible.
        foreach (GameObject go in GOList)
            go.SetActive(false);

        ShowID(0);
    }

    IEnumerator ShowUnityAdWhenReady()
    {
        // Polls once per frame until a Unity ad is ready.
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show();
    }



    public void Play()
    {
        // Loads the next build index, or opens the locked dialog, which also freezes navigation.
        if (!isVehicleLocked)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else
        {
            diaBusLocked.SetActive(true);
            isBusLocked = true;
        }
    }
    public void UnlockButton()
    {
        unlockFunction();
    }
    /// <summary>
    /// Stat text is set for indices 0 to 3. Any other index keeps whatever text was shown before.
    /// </summary>
    public void UiManager(int n)
    {
        // Prices come from the inspector ints; vehicle 0 is shown as Free.
        switch (n)
        {
            case 0:
                {

                    //We have selected the first vehicle on the list
                    handling.text = "Normal";
                    suspension.text = "Good";
                    topSpeed.text = "Average";
                    price.text = "Free";
                }
                break;
            case 1:
                {
                    //We have selected the second vehicle on the list
                    handling.text = "Normal";
                    suspension.text = "Good";
                    topSpeed.text = "Good";
                    price.text = bus2Price.ToString();
                }
                break;

            case 2:
                {
                    //We have selected the third vehicle on the list
                    handling.text = "Best";
                    suspension.text = "Good";
                    topSpeed.text = "Best";
                    price.text = bus3Price.ToString();
                }
                break;
            case 3:
                {
                    //We have selected the fourth vehicle on the list
                    handling.text = "Best";
                    suspension.text = "Best";
                    topSpeed.text = "Best";
                    price.text = bus4Price.ToString();
                }
                break;
            default:
                break;
        }
    }

    public void Show_Next() {
        ShowNext();
    }

    public void Show_Previous() {
        ShowPrevious();
    }

    // Update is called once per frame
    void Update () {
        // The background follows _currentID even while the dialog is open. Stats, cash and arrow
        // keys are handled only when it is closed.
        backGround.sprite = imageBack[_currentID];
        if (!isBusLocked)
        {
            UiManager(_currentID);
            totalCash.text = totalEarning.ToString();
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                ShowNext();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                ShowPrevious();
            }
        }
    }
    void ShowNext()
    {
       if (!isBusLocked)
        {
            ShowID(_currentID + 1);
            // setLocks runs after ShowID so it reads the new index.
            setLocks();
            PlayerPrefs.SetInt("SelectedTruck", _currentID);
        }
    }
    void ShowPrevious()
    {
        if (!isBusLocked)
        {
            // This first call uses the vehicle still shown; the second call sets the lock for the
            // new index.
            setLocks();
            ShowID(_currentID - 1);
            setLocks();
            PlayerPrefs.SetInt("SelectedTruck", _currentID);
     
        }
    }
    void ShowID(int ID) {
        // Wraps by one step only: with four vehicles, 4 becomes 0 and -1 becomes 3, which covers
        // the single steps that ShowNext and ShowPrevious pass.
        if (ID == GOList.Length)
            ID = 0;
        else if (ID <= -1)
            ID = GOList.Length - 1;
         // The old vehicle is hidden before _currentID changes.
         GOList[_currentID].SetActive(false);
        _currentID = ID;
        GOList[_currentID].SetActive(true);


        Debug.Log(_currentID);

        

    }

    void unlockFunction() {
        // Needs a score strictly above the price. With bus2Price at 500, a score of 500 opens the
        // locked dialog, while 501 buys the vehicle and leaves 1.
        if (_currentID == 1 && PlayerPrefs.GetInt("totalScore") > bus2Price)
        {
            Debug.Log("Unlocked");
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - bus2Price);
            totalEarning = PlayerPrefs.GetInt("totalScore");
            // The saved VehicleN flag is what setLocks reads on later visits.
            PlayerPrefs.SetInt("Vehicle2", 1);
            // A single overlay, lockedBuses[0], serves as the lock indicator for every vehicle.
            lockedBuses[0].SetActive(false);
            isBusLocked = false;
        isVehicleLocked = false;
        }
        else if (_currentID == 1)
        {
            Debug.Log("locked");
            diaBusLocked.SetActive(true);
            isBusLocked = true;
        }

        // Each block tests a different index, so at most one purchase or dialog happens per call,
        // and vehicle 0 matches none of them.
        if (_currentID == 2 && PlayerPrefs.GetInt("totalScore") > bus3Price)
        {
            Debug.Log("Unlocked2");
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - bus3Price);
            totalEarning = PlayerPrefs.GetInt("totalScore");
            PlayerPrefs.SetInt("Vehicle3", 1);
            lockedBuses[0].SetActive(false);
            isBusLocked = false;
        isVehicleLocked =false;
        }
        else if (_currentID == 2)
        {
            Debug.Log("locked1");
            diaBusLocked.SetActive(true);
            isBusLocked = true;
        }

        if (_currentID == 3 && PlayerPrefs.GetInt("totalScore") > bus4Price)
        {
            Debug.Log("Unlocked2");
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - bus4Price);
            totalEarning = PlayerPrefs.GetInt("totalScore");
            PlayerPrefs.SetInt("Vehicle4", 1);
            lockedBuses[0].SetActive(false);
            isBusLocked = false;
        isVehicleLocked =false;
        }
        else if (_currentID == 3)
        {
            Debug.Log("locked1");
            diaBusLocked.SetActive(true);
            isBusLocked = true;
        }

    }

    /// <summary>
    /// Closes the locked dialog and lets navigation and the stat refresh run again.
    /// </summary>
    public void ButtonOK()
    {
        diaBusLocked.SetActive(false);
        isBusLocked = false;
    }

    void setLocks()
    {
        Debug.Log("currnt id = " + _currentID);
        // Vehicle 0 is always unlocked. For 1 to 3, a missing VehicleN key reads as 0 and counts
        // as locked, and a value other than 0 or 1 leaves the previous state.
        if (_currentID == 0)
        {
            lockedBuses[0].SetActive(false);
           
            isVehicleLocked = false;
        }
        if (_currentID == 1 && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            lockedBuses[0].SetActive(true);
           
            isVehicleLocked = true;
        }
        else if (_currentID == 1 && PlayerPrefs.GetInt("Vehicle2") == 1)
        {
            lockedBuses[0].SetActive(false);
            isVehicleLocked = false;
        }
        if (_currentID == 2 && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            lockedBuses[0].SetActive(true);
            isVehicleLocked = true;
        }
        else if (_currentID == 2 && PlayerPrefs.GetInt("Vehicle3") == 1)
        {
            lockedBuses[0].SetActive(false);
            isVehicleLocked = false;
        }
        if (_currentID == 3 && PlayerPrefs.GetInt("Vehicle4") == 0)
        {
            lockedBuses[0].SetActive(true);
            isVehicleLocked = true;
        }
        else if (_currentID == 3 && PlayerPrefs.GetInt("Vehicle4") == 1)
        {
            lockedBuses[0].SetActive(false);
            isVehicleLocked = false;
        }
    }
}

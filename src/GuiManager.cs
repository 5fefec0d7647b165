/*
 * Drives the menu and in-game screens by keeping exactly one entry of uiPanels active at a time,
 * with button handlers choosing which index to show. Progress and settings live in PlayerPrefs:
 * the level number, cash, unlocked level, auto-shoot and touch sensitivity are written by one
 * handler and read back by later ones or after a scene load. Build index 1 is the menu scene and 2
 * the mission scene. The pause, complete and fail handlers stop time with Time.timeScale, and
 * OnResume or OnMenu restore it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class GuiManager : MonoBehaviour {
    public GameObject[] subGamePanel;
    public GameObject[] uiPanels;
    public GameObject fadeInOutPanel;
    public string[] decriptionTextStrings;
    public string[] levelCompleteTextStrings;
    public string[] PopUpTextString;

    public Image playerHealthIndicator;
    public Image levelTimeIndicator;
    public Image bombDiffuseIndicator;
    public Scrollbar touchSenstivity;
    public AudioSource RocketExplosionSound;
    public Sprite[] switchSpriteAutoShoot;
    public bool isAutoShoot;
    public Text levelKills;
    public Text descriptionText;
    public Text descriptionTextOnPause;
    public Text SentivityText;
    public Button[] levelBtns;
    public Button autoShootButton;
    public Button gunBuyButton;
    public Button GoToDescriptionButton;
    public Button granadeBuyButton;
    public Button flashBuyButton;
    public Text healthText;
    public Text ammoText;
    public Text gunPriceText;
    public Text cashInHandText;
    public Text levelRewardText;
    public Text levelCompleteRewardText;
    public Text levelCompleteMotivatingText;
    public Text PopUpText;
    public bool isRewardedVideoplayed;
    Material sceneSkyBox;

   /// <summary>
   /// Assigned in Awake so other scripts can reach this object before any Start runs; if several
   /// instances exist, the last one to wake wins.
   /// </summary>
   public static GuiManager instance{get;set;}

   public AudioListener audioLis;

   public GameObject PopUpWindow;
   public GameObject RadarAlert;

    private void Awake()
    {
        instance=this;
    }
    // Use this for initialization
    void Start () {
        audioLis.enabled=true;
        // GetFloat returns 0 when the key was never saved, so the slider starts at 0 on a first
        // run.
        touchSenstivity.value=  PlayerPrefs.GetFloat("touchsenstivity");
        SentivityText.text=""+touchSenstivity.value.ToString("F1");
        // Scene 1 opens on panel 0, or on panel 1 when OnRestart or OnNext set the setlevel flag
        // before reloading. The flag is cleared so a later visit opens panel 0 again. Any other
        // scene opens panel 4.
        if (SceneManager.GetActiveScene().buildIndex == 1) {
            if (PlayerPrefs.GetInt("setlevel") == 1) {
                SetUiPanel(1);
                PlayerPrefs.SetInt("setlevel", 0);
            } else
                SetUiPanel(0);
        } else
            SetUiPanel(4);

        ResetLevels();

        // Added after the slider was set from PlayerPrefs, so loading the saved value does not
        // save it again.
        touchSenstivity.onValueChanged.AddListener(delegate { TouchValueChangeCheck(); });
    }

    void TouchValueChangeCheck()
    {
        // Only the stored value is clamped to 0.1–0.5, while the label shows the raw slider value:
        // 0.8 displays as "0.8" but saves as 0.5.
        PlayerPrefs.SetFloat("touchsenstivity", Mathf.Clamp(touchSenstivity.value, 0.1f, 0.5f));
        SentivityText.text = "" + touchSenstivity.value.ToString("F1");
    }

    // Update is called once per frame
    void Update () {

        // Back only quits from the menu (scene 1) while the first panel is showing.
        if (SceneManager.GetActiveScene().buildIndex == 1 && Input.GetKeyDown(KeyCode.Escape) && uiPanels[0].activeSelf){
            Application.Quit();
        }
    }

    public void OnStart()
    {
        SetUiPanel(1);
    }
    public void OnSettings()
    {
        SetUiPanel(9);
    }
    public void OnLevelSelect(int levelNo)
    {
        // levelNo must be at least 1, because the description, pop-up and completion strings are
        // all read at levelNo - 1; level 1 uses element 0.
        PlayerPrefs.SetInt("levelNo", levelNo);
        descriptionText.text =""+ decriptionTextStrings[levelNo - 1].ToUpper();
        SetUiPanel(8);
    }
    public void OnGotoDescription()
    {
        // The reward is levelNo times 500, so level 3 shows 1500; OnComplete adds the same amount
        // to cash.
        levelRewardText.text = "" + PlayerPrefs.GetInt("levelNo") * 500;
        PlayerPrefs.SetInt("primarygun", ScrollSnap.cellIndex);
        SetUiPanel(2);
    }
    public void OnLoadMission()
    {
        SetUiPanel(3);
        SceneManager.LoadScene(2);
    }
    public void OnPause()
    {
        descriptionTextOnPause.text =""+  decriptionTextStrings[PlayerPrefs.GetInt("levelNo")-1].ToUpper();
        SetUiPanel(5);
        // Freezing time also holds back pending Invoke calls, since Invoke counts scaled time.
        Time.timeScale = 0f;
    }
    public void OnResume()
    {
     
        SetUiPanel(4);
        Time.timeScale = 1f;
        
    }
    public void OnComplete()
    {
         levelCompleteMotivatingText.text = ""+levelCompleteTextStrings[PlayerPrefs.GetInt("levelNo")-1].ToUpper();
        // Each call adds levelNo × 500 to the saved cash, e.g. 1000 for level 2, and both labels
        // then show the new total.
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + PlayerPrefs.GetInt("levelNo") * 500);
        levelCompleteRewardText.text = "" + PlayerPrefs.GetInt("cash");
        cashInHandText.text = "" + PlayerPrefs.GetInt("cash");
        SetUiPanel(6);
        audioLis.enabled=true;
        Time.timeScale = 0f;
    }

    public void OnPopUp()
    {
        PopUpText.text = "" + PopUpTextString[PlayerPrefs.GetInt("levelNo") - 1].ToUpper();
        print(PlayerPrefs.GetInt("levelNo"));
        PopUpWindow.SetActive(true);
        // Hides after 10 seconds of scaled time, so a pause in between keeps the pop-up up longer.
        Invoke("disablePopUp",10f);
    }

    void disablePopUp()
    {
       PopUpWindow.SetActive(false);
    }
    public void OnFailedDelayed()
    {
        // Half a second of scaled time; if time is already stopped, the fail screen waits until
        // time resumes.
        Invoke("OnFailed",0.5f);
  
    }
    
    public void OnFailed()
    {
        LevelManager.instance.isLevelStart=false;
        SetUiPanel(7);
         // Resetting this lets ClearLevel act once again for this failure.
         isRewardedVideoplayed=false;
        audioLis.enabled=false;
        Time.timeScale = 0f;
    }
    public void OnRestart()
    {
        // Makes Start in the menu scene open panel 1 instead of panel 0 after the reload.
        PlayerPrefs.SetInt("setlevel",1);
           OnMenu();
        
    }
    public void OnMenu()
    {
        AdManagerNew.Ads();
        // timeScale survives scene loads, so it is reset here or the menu would start frozen after
        // a pause, completion or failure.
        Time.timeScale = 1f;
        SetUiPanel(3);
        SceneManager.LoadScene(1);
    }
    public void OnExit()
    {
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
    public void OnNext()
    {
        PlayerPrefs.SetInt("setlevel", 1);
        OnMenu();
    }
    public void SetSubUiGamePanel(int value)
    {
        // An index outside the array hides every sub panel.
        for (int i = 0; i < subGamePanel.Length; i++)
        {
            if (i == value)
            {
                subGamePanel[i].SetActive(true);
            }
            else
            {
                subGamePanel[i].SetActive(false);
            }
        }
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.commando");
    }

    

    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void SetUiPanel(int panelNo)
    {
        // Only uiPanels[panelNo] stays active; an out-of-range number hides them all.
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if(i==panelNo)
            {
                uiPanels[i].SetActive(true);
            }
            else
            {
                uiPanels[i].SetActive(false);
            }
        }

    }





    public void AutoShootToggle ()
    {
        // Sprite 0 means off and 1 means on, and the saved 0 or 1 is what CheckAutoShoot reads
        // back.
        if(isAutoShoot)
        {
            SetSwitchSprite(0);
            isAutoShoot=!isAutoShoot;
            PlayerPrefs.SetInt ("autoshoot", 0);
            return;
        }
        SetSwitchSprite(1);
        isAutoShoot=!isAutoShoot;
         PlayerPrefs.SetInt ("autoshoot", 1);
    }

    public void CheckAutoShoot () {
        // Any saved value other than 0 counts as on; an unset key reads as 0, so auto-shoot starts
        // off.
        if (PlayerPrefs.GetInt ("autoshoot") == 0) {
            SetSwitchSprite(0);
            isAutoShoot = false;
        } else {
            SetSwitchSprite(1);
            isAutoShoot = true;
        }
    }

    public void SetSwitchSprite(int value)
    {
        autoShootButton.image.sprite =switchSpriteAutoShoot[value];
    }

    
    public void ResetLevels () {
        for (int i = 0; i < levelBtns.Length; i++) {
            // Buttons up to and including the unlocked index are enabled: with unlockedlevel 2,
            // buttons 0, 1 and 2 work, and with no saved value only button 0 does.
            if (i <= PlayerPrefs.GetInt ("unlockedlevel")) {
                levelBtns[i].interactable = true;
            } else
                levelBtns[i].interactable = false;
        }
    }

    public void BackCycle(int value)
    {
        AdManagerNew.VideoAds();
        SetUiPanel(value);
    }

    public void EnableFadeInOut()
    {
        // Turning the panel off before on makes it activate afresh even if it was already showing;
        // it hides after 2 seconds of scaled time.
        fadeInOutPanel.SetActive(false);
        fadeInOutPanel.SetActive(true);
        Invoke("DisableFadeInOut", 2f);
    }

    void DisableFadeInOut()
    {
        fadeInOutPanel.SetActive(false);
    }

    public void ClearLevel()
    {
        if(!isRewardedVideoplayed)
        {
            string _nonVideoText = "You Failed the Level! Watch Video to <color=red>CLEAR LEVEL</color>.";
            
            isRewardedVideoplayed = true;
        }
    }

    public void UnlockNext () {
        // Advances only when the level just played is the highest unlocked one, so replaying an
        // earlier level unlocks nothing.
        if (LevelManager.instance.currentLevel == PlayerPrefs.GetInt ("unlockedlevel")) {
            PlayerPrefs.SetInt ("unlockedlevel", (PlayerPrefs.GetInt ("unlockedlevel") + 1));
            ResetLevels ();
        }
    }
    public void UnlockNextForReward()
    {
        // Unlike UnlockNext, this always adds one, whatever level was played.
        PlayerPrefs.SetInt("unlockedlevel", (PlayerPrefs.GetInt("unlockedlevel") + 1));
        ResetLevels();
    }
}

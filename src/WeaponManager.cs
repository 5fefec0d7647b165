/*
 * Runs the weapon shop and loadout, with PlayerPrefs as the store for cash, per-gun prices under
 * "Price_Gun" plus index, grenade count and the flash flag. Start seeds defaults, then
 * CurrentGunData shows price, cash and button states for the gun at ScrollSnap.cellIndex. A stored
 * price of 0 marks a gun as owned. LoadWeapon turns saved choices into LevelManager.EnableWeapon
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponManager : MonoBehaviour {

    [Separator("Reset Gun Data")]
    [InspectorButton("ResetData")]
    public string ResetSavedData = string.Empty;
    public int[] gunPrices;
    public int gernadePrice;
    public bool isResetKey;

    private int cash;

    /// <summary>
    /// Set in Awake so other scripts' Start can reach it; the last instance to wake replaces
    /// earlier ones.
    /// </summary>
    public static WeaponManager instance
    {
        get;
        set;
    }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        InitializeWeaponData();
        CurrentGunData();
    }

    void Update()
    {
    }

    private void ResetData()
    {
        Debug.Log("Data has Been Reset");
    }

    public void BuyGun()
    {


        // Sets the GuiManager flag when cash is short for the selected gun and the flag is still
        // off.
        if (PlayerPrefs.GetInt("cash") < PlayerPrefs.GetInt("Price_Gun" + ScrollSnap.cellIndex) && !GuiManager.instance.isRewardedVideoplayed)
        {
            GuiManager.instance.isRewardedVideoplayed = true;

        }


        // Example: cash 600, price 500 leaves cash 100 and stores price 0, so the gun cannot be
        // bought again.
        if (PlayerPrefs.GetInt("Price_Gun" + ScrollSnap.cellIndex) > 0 && PlayerPrefs.GetInt("cash") >= PlayerPrefs.GetInt("Price_Gun" + ScrollSnap.cellIndex))
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - PlayerPrefs.GetInt("Price_Gun" + ScrollSnap.cellIndex));
            PlayerPrefs.SetInt("Price_Gun" + ScrollSnap.cellIndex, 0);
            CurrentGunData();
        }
    }

    public void BuyFlashLight()
    {
        // Writes the flag only if absent; the button is disabled either way.
        if (!PlayerPrefs.HasKey("flash")) 
        { 
            PlayerPrefs.SetInt("flash", 1);
        }
        GuiManager.instance.flashBuyButton.interactable = false;
    }

    public void BuyGernade()
    {
        // Example: cash 250, price 100 gives one more grenade and cash 150.
        if (PlayerPrefs.GetInt("cash") >= gernadePrice)
        {
            PlayerPrefs.SetInt("gernade", PlayerPrefs.GetInt("gernade") + 1);
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - gernadePrice);
            GuiManager.instance.cashInHandText.text = string.Empty + PlayerPrefs.GetInt("cash");
            cash = PlayerPrefs.GetInt("cash");
        }
    }

    private void InitializeWeaponData()
    {
        if (!PlayerPrefs.HasKey("cash"))
        {
            PlayerPrefs.SetInt("cash", 600);
        }

        for (int i = 0; i < gunPrices.Length; i++)
        {
            // Deletion runs after the cash default above, so a reset run ends with no cash or
            // price keys.
            if (isResetKey)
            {
                PlayerPrefs.DeleteKey("Price_Gun" + i);
                PlayerPrefs.DeleteKey("cash");

            }
            else
            {
                // Saved prices override inspector values, so a bought gun's entry becomes 0.
                if (!PlayerPrefs.HasKey("Price_Gun" + i))
                {
                    PlayerPrefs.SetInt("Price_Gun" + i, gunPrices[i]);
                }
                else
                {
                    gunPrices[i] = PlayerPrefs.GetInt("Price_Gun" + i);
                }
            }

        }

    }

    public void CurrentGunData()
    {
        GuiManager.instance.gunPriceText.text = string.Empty + (PlayerPrefs.GetInt("Price_Gun" + (ScrollSnap.cellIndex)));
        GuiManager.instance.cashInHandText.text = string.Empty + PlayerPrefs.GetInt("cash");
        cash = PlayerPrefs.GetInt("cash");
        if (PlayerPrefs.GetInt("Price_Gun" + ScrollSnap.cellIndex) == 0)
        {
            GuiManager.instance.gunBuyButton.interactable = false;
            GuiManager.instance.GoToDescriptionButton.interactable = true;
        }
        else
        {
            GuiManager.instance.gunBuyButton.interactable = true;
            GuiManager.instance.GoToDescriptionButton.interactable = false;
        }

        if (cash < gernadePrice)
        {
            GuiManager.instance.granadeBuyButton.interactable = false;
        }
        else
        {
            GuiManager.instance.granadeBuyButton.interactable = true;
        }

        if (PlayerPrefs.GetInt("flash") == 1)
        {
            GuiManager.instance.flashBuyButton.interactable = false;
        }


    }

    public void LoadWeapon()
    {
        // A missing key reads as 0 and passes; only negative values skip loading.
        if (PlayerPrefs.GetInt("primarygun") > -1)
        {
            if (PlayerPrefs.GetInt("flash") == 1)
            {
                LevelManager.instance.EnableWeapon((int)WEAPONS.FLASHLIGHT, 1, 0);
            }

            if (PlayerPrefs.GetInt("gernade") > 0)
            {
                // Example: 3 saved grenades passes 2 as the last argument.
                LevelManager.instance.EnableWeapon((int)WEAPONS.GRENADE, 1, PlayerPrefs.GetInt("gernade") - 1);
            }


            // Example: primarygun 1 gives slot 3 with 10; primarygun 2 gives slot 4 with 30.
            int gunVal = PlayerPrefs.GetInt("primarygun") + 2;

            if (gunVal < 4)
            {
                LevelManager.instance.EnableWeapon(gunVal, 10, 60);
            }
            else
            {
                LevelManager.instance.EnableWeapon(gunVal, 30, 60);
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// The player's weapon indices; guns follow from 2.
/// </summary>
public enum WEAPONS {
	FLASHLIGHT,
	GRENADE
}

/// <summary>
/// Runs the level in play: hands the player the loadout, counts what is left to do and completes the level.
/// </summary>
public class LevelManager : MonoBehaviour {

	public static LevelManager instance { get; set; }

	// The level played, counted from 0.
	public int currentLevel;
	public bool isLevelStart;
	// The level's four counts of what is left to do; MileStoneAcheived adds to them.
	public int[] mileStones = new int[4];
	// The player's weapon objects, indexed by WEAPONS, and the ammunition each was given.
	public GameObject[] playerWeapons;
	public int[] weaponAmmo;
	public int[] weaponSpareAmmo;

	void Awake(){
		instance = this;
		weaponAmmo = new int[playerWeapons.Length];
		weaponSpareAmmo = new int[playerWeapons.Length];
	}

	void Start () {
		currentLevel = PlayerPrefs.GetInt("levelNo") - 1;
		isLevelStart = true;
		WeaponManager.instance.LoadWeapon();
	}

	public void MileStoneAcheived(int first, int second, int third, int fourth){
		mileStones[0] += first;
		mileStones[1] += second;
		mileStones[2] += third;
		mileStones[3] += fourth;
		for(int i = 0; i < mileStones.Length; i++){
			if(mileStones[i] > 0){
				return;
			}
		}
		LevelComplete();
	}

	public void LevelComplete(){
		isLevelStart = false;
		GuiManager.instance.UnlockNext();
		GuiManager.instance.OnComplete();
	}

	public void EnableWeapon(int weapon, int ammo, int spareAmmo){
		playerWeapons[weapon].SetActive(true);
		weaponAmmo[weapon] = ammo;
		weaponSpareAmmo[weapon] = spareAmmo;
	}
}

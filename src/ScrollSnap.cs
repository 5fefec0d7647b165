using UnityEngine;

/// <summary>
/// The shop's gun carousel; cellIndex is the gun shown, stepped within WeaponManager's guns.
/// </summary>
public class ScrollSnap : MonoBehaviour {

	public static int cellIndex;

	void Awake(){
		// The carousel opens on its first gun.
		cellIndex = 0;
	}

	public void NextScreen(){
		ShowCell(cellIndex + 1);
	}

	public void PreviousScreen(){
		ShowCell(cellIndex - 1);
	}

	void ShowCell(int index){
		cellIndex = Mathf.Clamp(index, 0, WeaponManager.instance.gunPrices.Length - 1);
		WeaponManager.instance.CurrentGunData();
	}
}

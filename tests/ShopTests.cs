/*
 * Opens the menu on a fresh save and buys through WeaponManager while the ScrollSnap carousel
 * picks the gun. Tests check saved cash, prices, counts and the shop buttons. A theory then checks
 * the loadout a level builds from those saved values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void FirstRunSeedsTheShopAndABuyMarksTheGunOwned()
	{
		Scenes.Open(1);
		Assert.Equal(new[] { 600, 0, 500, 1200, 2500 }, new[] { "cash", "Price_Gun0", "Price_Gun1", "Price_Gun2", "Price_Gun3" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(("600", "0", false, true), (Gui.cashInHandText.text, Gui.gunPriceText.text, Gui.gunBuyButton.interactable, Gui.GoToDescriptionButton.interactable));
		Object.FindObjectOfType<ScrollSnap>().NextScreen();
		Assert.Equal(("500", true, false), (Gui.gunPriceText.text, Gui.gunBuyButton.interactable, Gui.GoToDescriptionButton.interactable));
		WeaponManager.instance.BuyGun();
		// Buying gun 1 for 500 leaves 100 and saves its price as 0, which the shop then shows as
		// owned: buy off, description on.
		Assert.Equal(("100", "0", false, true), (Gui.cashInHandText.text, Gui.gunPriceText.text, Gui.gunBuyButton.interactable, Gui.GoToDescriptionButton.interactable));
		WeaponManager.instance.BuyFlashLight();
		Assert.Equal((1, false), (PlayerPrefs.GetInt("flash"), Gui.flashBuyButton.interactable));
	}

	[Fact]
	public void ShortfallAndOwnedGunBuyNothingAndGrenadesNeedTheirPrice()
	{
		Scenes.Open(1);
		var shop = WeaponManager.instance;
		var carousel = Object.FindObjectOfType<ScrollSnap>();
		shop.BuyGernade();
		// A grenade costs 200: 600 becomes 400.
		Assert.Equal((1, 400, "400"), (PlayerPrefs.GetInt("gernade"), PlayerPrefs.GetInt("cash"), Gui.cashInHandText.text));
		carousel.NextScreen();
		shop.BuyGun();
		// At 400 the 500 gun is not bought, and isRewardedVideoplayed is set.
		Assert.Equal((400, 500, true), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("Price_Gun1"), Gui.isRewardedVideoplayed));
		carousel.PreviousScreen();
		carousel.PreviousScreen();
		shop.BuyGun();
		// Going back past the first cell stays at 0, and buying the owned free gun takes no cash.
		Assert.Equal((0, 400), (ScrollSnap.cellIndex, PlayerPrefs.GetInt("cash")));
		shop.BuyGernade();
		shop.BuyGernade();
		shop.BuyGernade();
		// 400 buys two more grenades, 1 + 2 = 3; the third call at 0 cash buys nothing.
		Assert.Equal((3, 0), (PlayerPrefs.GetInt("gernade"), PlayerPrefs.GetInt("cash")));
	}

	[Theory]
	[InlineData(1, "Gun2", 10)]
	[InlineData(2, "Gun3", 30)]
	public void LoadoutGivesTheBoughtItemsAndTheChosenGun(int primaryGun, string gun, int clip)
	{
		PlayerPrefs.SetInt("flash", 1);
		PlayerPrefs.SetInt("gernade", 3);
		PlayerPrefs.SetInt("primarygun", primaryGun);
		Level(1);
		var level = LevelManager.instance;
		Assert.Equal(new[] { "Flashlight", "Grenade", gun }, level.playerWeapons.Where(w => w.activeSelf).Select(w => w.name));
		Assert.Equal((1, 2), (level.weaponAmmo[1], level.weaponSpareAmmo[1]));
		// Three saved grenades load as 1 in hand and 2 spare; the chosen gun sits at index
		// primaryGun + 2 with its own clip size.
		Assert.Equal((clip, 60), (level.weaponAmmo[primaryGun + 2], level.weaponSpareAmmo[primaryGun + 2]));
	}
}

/*
 * Builds the menu and game scenes through Scenes and drives one run the way a player would,
 * printing what the GUI shows after each step. It goes from menu to level pick, shop, briefing,
 * loading and game scene, then pulls the trigger and reaches the gate. The sceneLoaded handler
 * must be registered before the first Open, since that event is what creates each scene's objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part for one run: the menu, the shop, level 1 and its gate.
SceneManager.sceneLoaded += Scenes.OnSceneLoaded;
// The first step performs the queued load and builds the menu; the second wakes and starts its
// scripts.
Scenes.Open(1);
var gui = GuiManager.instance;
// Index of the first active panel, or -1 when none is active.
int Panel() => Array.FindIndex(gui.uiPanels, p => p.activeSelf);
Console.WriteLine($"Menu: panel {Panel()}, open levels {gui.levelBtns.Count(b => b.interactable)} of {gui.levelBtns.Length}, cash {gui.cashInHandText.text}, gun 1 price {gui.gunPriceText.text}");

gui.OnStart();
gui.OnLevelSelect(1);
Console.WriteLine($"Level 1 picked: panel {Panel()}, \"{gui.descriptionText.text}\"");

// Moves cellIndex from 0 to 1, clamped to the last of the four gun prices, then refreshes the
// shown gun's data.
UnityEngine.Object.FindObjectOfType<ScrollSnap>().NextScreen();
Console.WriteLine($"Shop, gun 2: price {gui.gunPriceText.text}, cash {gui.cashInHandText.text}");
WeaponManager.instance.BuyGun();
Console.WriteLine($"Bought gun 2: price {gui.gunPriceText.text}, cash {gui.cashInHandText.text}, buy enabled {gui.gunBuyButton.interactable}");
gui.OnGotoDescription();
Console.WriteLine($"Briefing: panel {Panel()}, reward {gui.levelRewardText.text}");

gui.OnLoadMission();
Console.WriteLine($"Loading: panel {Panel()}");
Scenes.Open(2);
// Loading scene 2 destroyed the menu's objects and Game built a new GuiManager, so the old
// reference is stale.
gui = GuiManager.instance;
var player = UnityEngine.Object.FindObjectOfType<FPSPlayer>();
var weapons = LevelManager.instance.playerWeapons.Where(w => w.activeSelf).Select(w => w.name);
// currentLevel counts from 0, so 1 is added to print the level as the player sees it.
Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex}: HUD panel {Panel()}, level {LevelManager.instance.currentLevel + 1}, weapons: {string.Join(", ", weapons)}");

Engine.Press(KeyCode.F);
// A pressed key counts only during the next step and is cleared at its end.
Engine.Step(0.02f);
Console.WriteLine($"F pressed: fire {player.GetComponent<InputControl>().fireHold}");

// Nothing simulates physics, so the gate's trigger is sent by hand; SendMessage calls
// OnTriggerEnter on each of the gate's scripts.
UnityEngine.Object.FindObjectOfType<GotoObject>().gameObject.SendMessage("OnTriggerEnter", player.GetComponent<BoxCollider>());
Console.WriteLine($"Gate reached: panel {Panel()}, cash {gui.cashInHandText.text}, open levels {gui.levelBtns.Count(b => b.interactable)}, time scale {Time.timeScale}");

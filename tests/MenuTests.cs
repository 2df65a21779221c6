/*
 * Drives the Menu scene through host commands and checks dock screens, camera spots, vehicle and
 * upgrade purchases, reset, and the small UI widgets. Clicks are OnClick sends followed by waits
 * long enough for the dock tweens, and camera moves get 700 frames before positions are compared
 * with Near. Refusals and opened addresses that the menu prints are read back from the captured
 * Output. Purchases and equips are checked again after a second Load, which shows they were saved
 * and read back.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	// A click, then time for the docks' tweens (one second each way).
	static void Click(string path) { Run("send " + path + " OnClick", "frames 130"); }

	/// <summary>
	/// Play swaps the root dock for the menu dock, from which the named button opens its screen.
	/// </summary>
	static void OpenVehicleScreen(string button)
	{
		Click("/BottomDock/Root/Play");
		Click("/BottomDock/Menu/" + button);
	}

	[Fact]
	public void ScreensSwapDocksAfterTheirTweens()
	{
		Load("Menu");
		Assert.True(Active("/BottomDock/Root"));

		// Thirty frames after Play the root dock is still up; 40 more frames swap it for the menu
		// dock.
		Run("frames 70", "send /BottomDock/Root/Play OnClick", "frames 30");
		Assert.True(Active("/BottomDock/Root"));
		Assert.False(Active("/BottomDock/Menu"));
		Run("frames 40");
		Assert.False(Active("/BottomDock/Root"));
		Assert.True(Active("/BottomDock/Menu"));

		// The Vehicles screen shows the purchase and list docks, and after 700 frames the camera
		// sits on the VehicleSelect spot.
		Click("/BottomDock/Menu/Vehicles");
		Run("frames 700");
		Assert.True(Active("/BottomDock/VehiclePurchase"));
		Assert.True(Active("/BottomDock/VehicleList"));
		Near(At("/CameraSpots/VehicleSelect").position, At("/Main Camera").position);

		Click("/BottomDock/VehiclePurchase/Back");
		// Upgrades with no vehicle owned prints a refusal and leaves the menu dock up.
		Click("/BottomDock/Menu/Upgrades");
		Assert.Contains("You need a vehicle first!", Output);
		Assert.True(Active("/BottomDock/Menu"));
		Assert.False(Active("/BottomDock/VehicleList"));
	}

	[Fact]
	public void KeypadKeysSendTheCameraToTheirSpots()
	{
		Load("Menu");
		// Keypad keys 1 to 8 map to these spots in order. Going from the last key down makes each
		// key move the camera off the previous key's spot, and both position and facing are
		// compared.
		string[] spots = { "Menu", "VehicleSelect", "VehicleUpgrade", "Options", "Wheel", "Window", "Siren", "Engine" };
		for (int i = spots.Length - 1; i >= 0; i--)
		{
			Run("key Keypad" + (i + 1), "frames 700");
			Near(At("/CameraSpots/" + spots[i]).position, At("/Main Camera").position);
			Near(At("/CameraSpots/" + spots[i]).forward, At("/Main Camera").forward);
		}
	}

	[Fact]
	public void VehiclesArePurchasedAndEquippedAndKept()
	{
		Load("Menu");
		OpenVehicleScreen("Vehicles");
		// Setting the right dock's displayed UID picks vehicle 4 without clicking through the
		// list; equipping before buying leaves CurrentVehicle at -1.
		Run("set /RightDock RightDockManager.CurrentDisplayedUID 4");

		Click("/BottomDock/VehiclePurchase/Equip");
		Assert.Equal(-1, VehicleManager.Instance.CurrentVehicle);
		Click("/BottomDock/VehiclePurchase/Purchase");
		// A second purchase is refused with a message, and the vehicle is not added again.
		Click("/BottomDock/VehiclePurchase/Purchase");
		Assert.Contains("Vehicle 4 is already owned!", Output);
		Click("/BottomDock/VehiclePurchase/Equip");

		// After reload the owned list holds 4 once and 4 is current, so both were saved.
		Load("Menu");
		Assert.Equal(new[] { 4 }, VehicleManager.Instance.VehicleInfo);
		Assert.Equal(4, VehicleManager.Instance.CurrentVehicle);
	}

	[Fact]
	public void UpgradesArePurchasedAndEquippedForTheCurrentVehicle()
	{
		Load("Menu");
		// Upgrades belong to a vehicle, so vehicle 2 is bought and equipped first and ItemInfo is
		// then looked up with 2.
		VehicleManager.Instance.PurchaseVehicle(2);
		VehicleManager.Instance.EquipVehicle(2);
		OpenVehicleScreen("Upgrades");
		Assert.True(Active("/BottomDock/UpgradeList"));
		Run("set /RightDock RightDockManager.CurrentDisplayedUID 7");

		// Item 7 must be owned for the current vehicle before it can be equipped.
		Click("/BottomDock/VehicleUpgrades/Equip");
		Assert.Contains("Item 7 isn't owned for this vehicle!", Output);
		Click("/BottomDock/VehicleUpgrades/Purchase");
		Click("/BottomDock/VehicleUpgrades/Equip");

		Load("Menu");
		Assert.Equal(new[] { 7 }, ItemManager.Instance.ItemInfo[2].Owned);
		Assert.Equal(new[] { 7 }, ItemManager.Instance.ItemInfo[2].Equipped);
	}

	[Fact]
	public void ResetErasesEverythingAndSavesTheDefaults()
	{
		Load("Menu");
		VehicleManager.Instance.PurchaseVehicle(3);
		VehicleManager.Instance.EquipVehicle(3);
		ItemManager.Instance.PurchaseItem(3, 1);
		// Reset empties vehicles and items, sets CurrentVehicle to -1 both in memory and in
		// PlayerPrefs, and returns to the root dock.
		Click("/BottomDock/Root/Options");
		Click("/BottomDock/Options/Reset");

		Assert.Empty(VehicleManager.Instance.VehicleInfo);
		Assert.Empty(ItemManager.Instance.ItemInfo);
		Assert.Equal(-1, VehicleManager.Instance.CurrentVehicle);
		Assert.Equal(-1, PlayerPrefs.GetInt("CurrentVehicle"));
		Assert.True(Active("/BottomDock/Root"));
	}

	[Fact]
	public void MoreGamesOpensItsAddress()
	{
		Load("Menu");
		// Opening an address shows up in Output, where the test looks for it.
		Click("/BottomDock/Root/MoreGames");
		Assert.Contains("https://example.com/more-games", Output);
	}

	[Fact]
	public void HelpShowsItsTextsAndCloseEmptiesThem()
	{
		Load("Menu");
		// Help fills the three labels; Close keeps the screen up for at least 30 frames, hides it
		// by 70, and leaves the labels empty.
		Click("/BottomDock/Root/Help");
		Assert.Equal("How to play", Get<UILabel>("/HelpScreen/Title").text);
		Assert.Equal("Buy a vehicle, upgrade it\nand drive.", Get<UILabel>("/HelpScreen/Main").text);
		Assert.Equal("Tap to resume", Get<UILabel>("/HelpScreen/Resume").text);

		Run("send /HelpScreen/Close OnClick", "frames 30");
		Assert.True(Active("/HelpScreen"));
		Run("frames 40");
		Assert.False(Active("/HelpScreen"));
		Assert.Equal("", GameObject.Find("Managers").GetComponent<HelpScreenManager>().TitleLabel.text);
	}

	[Fact]
	public void DebugLabelShowsVersionAndDateOnlyInDebugMode()
	{
		Load("Menu");
		Assert.Equal("Debug mode [v 1.0]\n2026-12-13", Get<UILabel>("/DebugLabel").text);
		// Setting IsDebug false and running Start again hides the label, which at load shows the
		// version and date on two lines.
		Run("set /Managers PropertyManager.IsDebug false", "send /DebugLabel Start");
		Assert.False(Active("/DebugLabel"));
	}

	[Fact]
	public void FpsLabelShowsTheFrameRate()
	{
		Load("Menu");
		// After 20 frames the label reads 60, the host's frame rate.
		Run("frames 20");
		Assert.Equal("FPS: 60", Get<UILabel>("/FPS").text);
	}

	[Fact]
	public void DriveLoadsTheGameSceneUnlessNoLevelIsNamed()
	{
		Load("Menu");
		Click("/BottomDock/Root/Play");
		// With an empty levelName, Drive does nothing and the menu dock stays; with Game it loads
		// that scene within one frame.
		Run("set /BottomDock/Menu/Drive LoadLevelOnClick.levelName \"\"");
		Click("/BottomDock/Menu/Drive");
		Assert.True(Active("/BottomDock/Menu"));

		Run("set /BottomDock/Menu/Drive LoadLevelOnClick.levelName Game", "send /BottomDock/Menu/Drive OnClick", "frames 1");
		Assert.False(Active("/BottomDock"));
		Assert.True(Active("/Vehicle (Tank 1-6)(Clone)"));
	}

	[Fact]
	public void LookAtTurnsTowardItsTarget()
	{
		Load("Menu");
		Run("frames 60");
		// After 60 frames the object faces +x, toward its target.
		Near(Vector3.right, At("/LookAt").forward);
	}

	[Fact]
	public void LinkOpensTheUrlUnderThePointerOnly()
	{
		Load("Menu");
		// The click opens the link only when the pointer's last world position lies on it: x 2
		// opens nothing, x 12.5 opens the help address.
		Run("set \"/UI Camera\" UICamera.lastWorldPosition 2,0,0", "send /Link OnClick");
		Assert.DoesNotContain("OpenURL", Output);
		Run("set \"/UI Camera\" UICamera.lastWorldPosition 12.5,0,0", "send /Link OnClick");
		Assert.Contains("https://example.com/help", Output);
	}

	[Fact]
	public void PanFollowsThePointer()
	{
		Load("Menu");
		// A pointer at the right edge and middle height of the 1280 x 720 view turns the object 5
		// degrees to the right within 120 frames.
		Run("set \"/UI Camera\" UICamera.lastEventPosition 1280,360", "frames 120");
		Near(new Vector3(MathF.Sin(5 * MathF.PI / 180), 0, MathF.Cos(5 * MathF.PI / 180)), At("/Pan").forward);
	}

	[Fact]
	public void SpinTurnsByADrag()
	{
		Load("Menu");
		// A 20-pixel drag to the right turns it 10 degrees the other way, half a degree per pixel,
		// and clears the touch's click notification so the drag doesn't also count as a click.
		Run("send /Spin OnDrag 20,0");
		Near(new Vector3(-MathF.Sin(10 * MathF.PI / 180), 0, MathF.Cos(10 * MathF.PI / 180)), At("/Spin").forward);
		Assert.Equal(UICamera.ClickNotification.None, UICamera.currentTouch.clickNotification);
	}

	[Fact]
	public void WindowYawsByItsPlaceInViewAndResetsWhenDisabled()
	{
		Load("Menu");
		// x = 4 in a view 17.8 wide: viewport 0.725, so (0.45) x 20 degrees.
		float yaw = (4 / (10f * 1280 / 720) * 2) * 20 * MathF.PI / 180;
		// That comes to 9 degrees to the right, already in place at load.
		Near(new Vector3(MathF.Sin(yaw), 0, MathF.Cos(yaw)), At("/Window").forward);
		// Disabling the component sets the facing back to forward at once.
		Run("set /Window WindowAutoYaw.enabled false");
		Near(Vector3.forward, At("/Window").forward);
	}

	[Fact]
	public void SliderColoursFollowItsValue()
	{
		Load("Menu");
		// The colour follows the value: green at load, yellow at 0.5, red at 0, each a frame after
		// the change.
		Assert.Equal(Color.green, Get<UISprite>("/Slider").color);
		Run("set /Slider UIProgressBar.value 0.5", "frames 1");
		Assert.Equal(Color.yellow, Get<UISprite>("/Slider").color);
		Run("set /Slider UIProgressBar.value 0", "frames 1");
		Assert.Equal(Color.red, Get<UISprite>("/Slider").color);
	}

	[Fact]
	public void PickerColoursTheSwatch()
	{
		Load("Menu");
		// The swatch takes the picker's colour at once, with no frame in between.
		Run("set /Picker UIColorPicker.value 0.25,0.5,0.75,1");
		Assert.Equal(new Color(0.25f, 0.5f, 0.75f, 1), Get<UISprite>("/Picker/Swatch").color);
	}

	[Fact]
	public void TutorialSetsTheTweensDurationsFromItsBar()
	{
		Load("Menu");
		// The duration runs from 0.5 s at value 1 to 2 s at value 0, for every tweener under the
		// tutorial.
		Run("set /Tutorial/Speed UIProgressBar.value 1");
		Assert.All(Get<Tutorial5>("/Tutorial").GetComponentsInChildren<UITweener>(), t => Assert.Equal(0.5f, t.duration));
		Run("set /Tutorial/Speed UIProgressBar.value 0");
		Assert.All(Get<Tutorial5>("/Tutorial").GetComponentsInChildren<UITweener>(), t => Assert.Equal(2f, t.duration));
	}
}

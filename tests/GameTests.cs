/*
 * Drives the Game scene through host commands and checks fuel, waypoint guidance, radio, messages,
 * water drag, tank choice, purchases, the garage and mileage. Each test loads the scene, moves the
 * vehicle by setting its Rigidbody or Transform, or sends a button handler its click, then waits
 * some frames before asserting. Sixty frames count as one second, so a velocity in metres per
 * second becomes a distance directly. Tank ownership and the chosen tank live in PlayerPrefs,
 * which tests set before Load or read after clicks, and IAPCross.Instance.AnswerPaid decides the
 * store's answer.
 */
using IAPC.Android.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// Quoted so that the host reads the name, with its spaces and brackets, as one path argument.
	/// </summary>
	const string Vehicle = "\"/Vehicle (Tank 1-6)(Clone)\"";

	/// <summary>
	/// Buttons are reached by sending their name to the handler's onBtnClick: the purchase handler
	/// here, the garage handler in ClickGarage.
	/// </summary>
	static void Click(string button) { Run("send /PurchaseHandlerGO onBtnClick " + button); }
	static void ClickGarage(string button) { Run("send /GarageCanvas/GarageHandlerGO onBtnClick " + button); }
	/// <summary>
	/// A tank button's caption is the Text on its first child; it reads BUY for a tank not yet had
	/// and is empty once the tank is bought or unlocked.
	/// </summary>
	static string Caption(string path) { return At(path).GetChild(0).GetComponent<Text>().text; }

	[Fact]
	public void FuelDrainsAndRunningDryPausesAndRefills()
	{
		Load("Game");
		// 10 m/s along z for 60 frames is the one second at 36 km/h; 36 x 0.017 = 0.612 leaves
		// about 99.388.
		Run("set " + Vehicle + " Rigidbody.velocity 0,0,10", "frames 60");
		// 36 km/h for a second drains 36 x 0.017.
		Assert.InRange(FuelManager.Instance.RemainingFuel, 99.38f, 99.39f);

		// At 2000 m/s, which is 7200 km/h, the same rate drains 122.4 a second, so the tank runs
		// dry within the 60 frames.
		Run("set " + Vehicle + " Rigidbody.velocity 0,0,2000", "frames 60");
		// Running dry freezes time, shows the OutOfFuel prefab and refills the tank to 100.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("OutOfFuel(Clone)"));
		Assert.Equal(100, FuelManager.Instance.RemainingFuel);

		// The expected 50 matches 2940 at the same 0.017 rate: 49.98 drained leaves about 50.02.
		Run("send /GameManager DrainFuel 2940", "send /GameManager SetMinFuel");
		Assert.InRange(FuelManager.Instance.RemainingFuel, 50f, 50.1f);
		// From about 50.02, a drain of 1000 at 0.017 would leave about 33.02; the exact match with
		// 100 / 3f shows SetMinFuel then lifts fuel to a third of a full tank.
		Run("send /GameManager DrainFuel 1000", "send /GameManager SetMinFuel");
		Assert.Equal(100 / 3f, FuelManager.Instance.RemainingFuel);
	}

	[Fact]
	public void GuidanceListsNearestFirst()
	{
		Load("Game");
		ArrowWaypointMapping arrow = ArrowWaypointMapping.Instance;
		// Each list holds indices sorted nearest first from where the vehicle starts.
		Assert.Equal(new[] { 1, 0, 2 }, arrow.WaypointInfo.Values);
		Assert.Equal(new[] { 1, 0 }, arrow.CollectableInfo.Values);
		Assert.Equal(new[] { 3, 0, 1, 2 }, arrow.ClosestCampInfo.Values);

		// Turning on the camp's ArrowReturnMode adds index 3 to the waypoint list after one frame.
		Run("set /Camp collectableManager.ArrowReturnMode true", "frames 1");
		Assert.Equal(new[] { 1, 3, 0, 2 }, arrow.WaypointInfo.Values);

		// Moving the vehicle to 380,0,0 reaches waypoint 1, which then leaves the list.
		Run("set " + Vehicle + " Transform.position 380,0,0", "frames 2");
		Assert.Equal(new[] { 3, 0, 2 }, arrow.WaypointInfo.Values);
		// Staying at the next waypoint still keeps the one before it out of the list.
		Run("set " + Vehicle + " Transform.position 0,0,190", "frames 2");
		Assert.Equal(new[] { 3, 2 }, arrow.WaypointInfo.Values);
	}

	[Fact]
	public void RadioPlaysStationsAndPowerMutes()
	{
		Load("Game");
		// A station button loads the clip of that name into the Radio source and plays it; Power
		// then toggles mute, flipping its label between Off in red and On in green.
		Run("send \"/UI Root(Clone)/Station2\" OnClick");
		AudioSource radio = Get<AudioSource>("/Radio");
		Assert.Equal("Station 2", radio.clip.name);
		Assert.True(radio.isPlaying);

		Run("send \"/UI Root(Clone)/Power\" OnClick");
		UILabel power = Get<UILabel>("/UI Root(Clone)/Power/Label");
		Assert.Equal(("Off", Color.red, true), (power.text, power.color, radio.mute));
		Run("send \"/UI Root(Clone)/Power\" OnClick");
		Assert.Equal(("On", Color.green, false), (power.text, power.color, radio.mute));
	}

	[Fact]
	public void MessagesClearAfterTheirTime()
	{
		Load("Game");
		// SetMessage takes the text, a time in seconds and an r,g,b,a colour. After 50 frames,
		// under a second, the text still shows; 20 more frames pass the second and clear it.
		Run("send \"/UI Root(Clone)/Messages\" SetMessage \"Fuel low\" 1 1,0,0,1", "frames 50");
		Assert.Equal("Fuel low", Get<UILabel>("/UI Root(Clone)/Messages").text);
		Run("frames 20");
		Assert.Equal("", Get<UILabel>("/UI Root(Clone)/Messages").text);
	}

	[Fact]
	public void WaterDragsOnlyThePlayer()
	{
		Load("Game");
		// A trigger from any collider but the player's leaves drag at 0; the player's enter sets
		// drag 10 and angular drag 1.5, and its exit sets both to 0.
		Run("send /Water OnTriggerEnter /Water", "frames 1");
		Assert.Equal(0, Get<Rigidbody>("/Player").drag);
		Run("send /Water OnTriggerEnter /Player", "frames 1");
		Assert.Equal((10f, 1.5f), (Get<Rigidbody>("/Player").drag, Get<Rigidbody>("/Player").angularDrag));
		Run("send /Water OnTriggerExit /Player", "frames 1");
		Assert.Equal((0f, 0f), (Get<Rigidbody>("/Player").drag, Get<Rigidbody>("/Player").angularDrag));
	}

	[Fact]
	public void MainCanvasTanksChooseOrOfferPurchase()
	{
		// Tank 2 is marked bought before load, so it shows no caption, like tank 1, while tank 3
		// shows BUY; only the current tank's body is active, CarBody1 by default.
		PlayerPrefs.SetInt("TheTankPurchased_2", 1);
		Load("Game");
		Assert.Equal(("", "", "BUY"), (Caption("/MainCanvas/TankBtn1"), Caption("/MainCanvas/TankBtn2"), Caption("/MainCanvas/TankBtn3")));
		Assert.Equal(new[] { "CarBody1" }, ActiveChildren("/Vehicle (Tank 1-6)(Clone)/Tank 4x4 (GTA style)"));

		// Choosing an owned tank stores it as iCurTank, and the next load activates its body.
		Click("Main_tank2");
		Assert.Equal(2, PlayerPrefs.GetInt("iCurTank"));
		Load("Game");
		Assert.Equal(new[] { "CarBody2" }, ActiveChildren("/Vehicle (Tank 1-6)(Clone)/Tank 4x4 (GTA style)"));

		// An unowned tank opens PurchaseScreen with its image and a title giving the miles needed;
		// Back closes it.
		Click("Main_tank3");
		Assert.Equal(new[] { "TankImage3", "Title" }, ActiveChildren("/MainCanvas/PurchaseScreen"));
		Assert.Equal("Drive 420 miles to unlock this tank or buy now!", Get<Text>("/MainCanvas/PurchaseScreen/Title").text);
		Click("Purchase_BtnBack");
		Assert.False(Active("/MainCanvas/PurchaseScreen"));
	}

	[Fact]
	public void BuyingNeedsThePaidStore()
	{
		Load("Game");
		// Buying tank 3 in the garage with AnswerPaid unset writes the not-paid message and leaves
		// the tank unowned.
		Run("frames 40", "send /PurchaseHandlerGO onBtnClick BtnGarage");
		ClickGarage("BtnTank3");
		ClickGarage("BtnBuy");
		Assert.Equal("The purchase of car3 was not paid.", Get<Text>("/GarageCanvas/txtConnection").text);
		Assert.Equal(0, PlayerPrefs.GetInt("TheTankPurchased_3"));
		ClickGarage("BtnBack");

		// With the store answering paid, a purchase from the main canvas marks the tank owned,
		// makes it current, clears its caption and shows its body without a reload.
		IAPCross.Instance.AnswerPaid = true;
		Click("Main_tank3");
		Click("Purchase_BtnBuy");
		Assert.Equal(1, PlayerPrefs.GetInt("TheTankPurchased_3"));
		Assert.Equal(3, PlayerPrefs.GetInt("iCurTank"));
		Assert.Equal("", Caption("/MainCanvas/TankBtn3"));
		Assert.Equal(new[] { "CarBody3" }, ActiveChildren("/Vehicle (Tank 1-6)(Clone)/Tank 4x4 (GTA style)"));
	}

	[Fact]
	public void TheStoresInventoryMarksItsTanksOwned()
	{
		// The paid car5 purchase exists only in the store, so the caption still says BUY right
		// after load; within 40 frames the store's inventory is read, TheTankPurchased_5 is
		// written and the caption clears.
		IAPCross.Instance.AnswerPaid = true;
		IAPCross.Instance.Purchase("car5", "");
		Load("Game");
		Assert.Equal("BUY", Caption("/MainCanvas/TankBtn5"));
		Run("frames 40");
		Assert.Equal(1, PlayerPrefs.GetInt("TheTankPurchased_5"));
		Assert.Equal("", Caption("/MainCanvas/TankBtn5"));
	}

	[Fact]
	public void GarageShowsTanksAndSelectsOwnedOnes()
	{
		Load("Game");
		// Opening the garage hides the main canvas and UI root and shows one interstitial ad.
		// Count reads the whole test's output, so the later 1 means no second ad once PlayerPrefs
		// ads is false.
		Click("BtnGarage");
		Assert.False(Active("/MainCanvas"));
		Assert.False(Active("UI Root(Clone)"));
		Assert.Equal(1, Count("interstitial ad"));

		ClickGarage("BtnTank3");
		// An unowned tank shows only its shop body, a BUY caption and BtnBuy, with no BtnSelect;
		// Back brings the main canvas back.
		Assert.Equal(new[] { "TankBody3" }, ActiveChildren("/GarageCanvas/GarageHandlerGO/Shop"));
		Assert.Equal(("BUY", true, false), (Caption("/GarageCanvas/GarageHandlerGO/BtnTank3"), Active("/GarageCanvas/GarageHandlerGO/BtnBuy"), Active("/GarageCanvas/GarageHandlerGO/BtnSelect")));
		ClickGarage("BtnBack");
		Assert.True(Active("/MainCanvas") && Active("UI Root(Clone)") && !Active("/GarageCanvas"));

		// Tank 4 is marked owned without a reload, and the garage takes it: Select stores it,
		// shows CarBody4 and returns to the main canvas.
		PlayerPrefs.SetInt("TheTankPurchased_4", 1);
		PlayerPrefs.SetString("ads", "false");
		Click("BtnGarage");
		ClickGarage("BtnTank4");
		ClickGarage("BtnSelect");
		Assert.Equal(1, Count("interstitial ad"));
		Assert.Equal(4, PlayerPrefs.GetInt("iCurTank"));
		Assert.Equal(new[] { "CarBody4" }, ActiveChildren("/Vehicle (Tank 1-6)(Clone)/Tank 4x4 (GTA style)"));
		Assert.True(Active("/MainCanvas") && Active("UI Root(Clone)") && !Active("/GarageCanvas"));
	}

	[Fact]
	public void MilesAreCountedAndUnlockTanks()
	{
		PlayerPrefs.SetFloat("nTotalMiles", 279.4f);
		// 279.4 shows as 279, so the label drops the fraction.
		Load("Game");
		Assert.Equal("Miles: 279", Get<Text>("/MainCanvas/TotalMiles").text);
		// 1200 m/s for a second is 0.75 miles.
		Run("set " + Vehicle + " Rigidbody.velocity 0,0,1200", "frames 60");
		// Adding the 0.75 gives 280.15, shown as 280; tank 2 then has no caption while tank 3
		// still shows BUY.
		Assert.Equal("Miles: 280", Get<Text>("/MainCanvas/TotalMiles").text);
		Assert.Equal(("", "BUY"), (Caption("/MainCanvas/TankBtn2"), Caption("/MainCanvas/TankBtn3")));
	}
}

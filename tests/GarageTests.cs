/*
 * Opens the career garage in Home and taps the same buttons the Player would, checking how
 * browsing, buying, customising and upgrading change the active objects, the labels and the saved
 * prefs. Each test starts from Game.Reset, so prefs and captured output begin empty, and coin
 * balances or bought cars are set with pref commands before the first frames. Later steps in a
 * test rely on the state that earlier taps left behind, such as the car index that NextCar and
 * PrevCar move and the coins that buying spends.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	// Home with the consent given and the prefs saved after the first-launch seeding, the garage opened from the career screen (Arrival).
	static CarSelect Garage(params string[] prefs)
	{
		// Reset clears every pref. The consent pref is written before Load, and the caller's pref
		// commands run after Load but ahead of the two frames, so the garage taps come last.
		Game.Reset();
		Game.Run("pref myconcent 1");
		Game.Load("Home");
		Game.Run(prefs);
		Game.Run("frames 2", "tap MainMenu.HometoCArrierMode", "tap MainMenu.ArrivalModetoGarageMenu");
		return Game.Get<CarSelect>();
	}

	static string Label(string name) => Game.Find(name).GetComponent<Text>().text;
	/// <summary>
	/// This uses activeInHierarchy, so an object switched on under a hidden parent still counts as
	/// off.
	/// </summary>
	static bool On(string name) => Game.Find(name).activeInHierarchy;
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never written, and the tests read 0 as not
	/// bought.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	[Fact]
	public void BrowsingShowsOneCarItsDoorPricesAndButtons()
	{
		var cs = Garage();
		Assert.True(On("Car0") && !On("PrevBtn") && On("NextBtn") && On("Select") && !On("Buy"));
		Game.Run("tap CarSelect.NextCar");
		Assert.Equal(new[] { "Car1" }, cs.cars.Where(c => c.activeSelf).Select(c => c.name));
		Assert.Equal(1, Pref("CarID"));
		Assert.True(On("PrevBtn") && On("Buy") && !On("Select"));
		// Prices print with a comma group separator because Game.Reset set the invariant culture.
		// 15,000 is Car1's price, and OldCarVlaue shows a second, higher figure.
		Assert.Equal("15,000", Label("CarValue"));
		Assert.Equal("25,000", Label("OldCarVlaue"));
		Assert.True(cs.carsAnimation[1].GetBool("opendoor") && cs.carsAnimation[0].GetBool("closedoor"));
		Game.Run("tap CarSelect.NextCar", "tap CarSelect.NextCar", "tap CarSelect.NextCar");
		// Three more taps reach index 4, where Buy2ndLast replaces Buy and neither door flag is
		// set on that car.
		Assert.True(On("Buy2ndLast") && !On("Buy"));
		Assert.False(cs.carsAnimation[4].GetBool("opendoor") || cs.carsAnimation[4].GetBool("closedoor"));
		Game.Run("tap CarSelect.NextCar", "tap CarSelect.NextCar");
		Assert.True(On("Car5") && On("BuyLast") && !On("NextBtn"));
		Assert.Equal("150,000", Label("CarValue"));
		// Five taps bring index 5 back to Car0. The sixth taps PrevCar at index 0 and must leave
		// Car0 shown.
		for (int i = 0; i < 6; i++) Game.Run("tap CarSelect.PrevCar");
		Assert.True(On("Car0") && !On("PrevBtn") && On("NextBtn") && On("Select"));
		Assert.Equal("", Label("CarValue"));
	}

	[Fact]
	public void BuyingTakesThePriceOrShowsThePromptAndSelectingGoesOn()
	{
		var cs = Garage("pref Tcoins 20000");
		Game.Run("tap CarSelect.NextCar", "tap CarSelect.BuyCar");
		// 20000 coins cover Car1's 15000 price. The car's pref becomes 3, 5000 coins remain, and
		// OWNED_Car reads 1.
		Assert.Equal(3, Pref("Car1"));
		Assert.Equal(5000, Pref("Tcoins"));
		Assert.Equal(1, Pref("OWNED_Car"));
		Assert.True(On("Select") && !On("Buy"));
		Assert.Equal("Hatchback", Label("playerName2"));
		Game.Run("tap CarSelect.NextCar", "tap CarSelect.BuyCar");
		// Car2 costs more than the 5000 left, so BuyCar opens the prompt and Car2's pref stays at
		// 0.
		Assert.True(On("promptObj"));
		Assert.Equal(0, Pref("Car2"));
		Game.Run("tap CarSelect.HidePrompt", "tap CarSelect.SelectCar");
		// SelectCar on the unbought Car2 opens neither the prompt nor the level page.
		Assert.False(On("promptObj") || On("LevelPageObj"));
		Game.Run("tap CarSelect.PrevCar", "tap CarSelect.SelectCar");
		Assert.Equal(1, Pref("CarID"));
		Assert.True(On("LevelPageObj") && On("arrivalobj"));
		// Three Escapes close the level page, the garage and the career screen. Selecting from the
		// free-mode city garage then makes Play2 the active scene after one frame.
		Game.Run("key Escape", "key Escape", "key Escape", "tap MainMenu.HometoFreeMenu", "tap MainMenu.FreeModetoCityGarage", "tap CarSelect.SelectCar", "frames 1");
		Assert.Equal("Play2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void CustomisingSwitchesTabsSavesSlidersAndCancelRestoresPaint()
	{
		var cs = Garage();
		Game.Run("tap CarSelect.Custmise");
		Assert.True(On("custmisepanel") && On("ApplyButton") && !On("TopGarage"));
		Game.Run("tap CarSelect.Suspension");
		Assert.True(On("suspensionbar") && !On("colorpanel") && !On("greedyadsObj"));
		Assert.Same(cs.orange, cs.suspensionbutton.sprite);
		Game.Run("tap CarSelect.Camber");
		Assert.True(On("camberbar") && !On("suspensionbar"));
		// A bare car controller is registered as the player vehicle, which gives the slider
		// handlers a car whose front camber can be read back.
		var car = new GameObject("TestCar").AddComponent<RCC_CarControllerV3>();
		RCC.RegisterPlayerVehicle(car);
		// The slider is set to 0.3 first. The handler, given the slider object's name, then writes
		// 0.3 to the CamberF pref and to the car.
		Game.Run("tap CamberFront/Slider.set_value 0.3", "tap VehicleCustomization.SetFrontCambersBySlider CamberFront");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("CamberF"));
		Assert.Equal(0.3f, car.frontCamber);
		Game.Run("tap SuspensionRear/Slider.set_value 0.1", "tap VehicleCustomization.SetRearSuspensionDistancesBySlider SuspensionRear");
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("SuspenRear"));
		Game.Run("tap VehicleCustomization.SetAllSuspensionTargetsByButton 0.2");
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("SuspenAll"));
		Game.Run("tap CarSelect.Numberplate");
		Assert.Same(cs.orange, cs.numberplatebutton.sprite);
		// Only the open tab's button is orange, so switching to Numberplate turns Camber's button
		// back to white.
		Assert.Same(cs.white, cs.camberbutton.sprite);
		Game.Run("tap CarSelect.BodyPaint");
		Assert.True(On("colorpanel") && On("greedyadsObj"));
		var paint = cs.materialScript.materials[0];
		// Colour1 is chosen and kept with Apply, which closes the panel and shows TopGarage again.
		Game.Run("tap Colour1/Button.onClick", "tap CarSelect.Apply");
		Assert.True(On("TopGarage") && !On("custmisepanel"));
		Game.Run("tap CarSelect.Custmise", "tap CarSelect.BodyPaint", "tap Colour2/Button.onClick");
		Assert.Equal(Color.green, paint.color);
		// Leaving without Apply puts the paint back to red and the second material to white. It
		// also sets both the saved and the live front camber to 0, even though 0.3 had been saved
		// earlier.
		Game.Run("tap CarSelect.BacktoCustmiseWithoutApply");
		Assert.Equal((Color.red, Color.white), (paint.color, cs.materialScript.materials[1].color));
		Assert.Equal(0f, PlayerPrefs.GetFloat("CamberF"));
		Assert.Equal(0f, car.frontCamber);
	}

	[Fact]
	public void UpgradesBuyOneTierPerTapUntilTheLastAndComeBackAsSaved()
	{
		var cs = Garage("pref Tcoins 3500");
		Game.Run("tap CarSelect.Upgrade");
		Assert.True(On("upgradepanel") && On("upgradeprompt0") && !On("upgradeprompt1"));
		Assert.Equal("500", cs.AccelationValue.text);
		// 500 coins buy the first acceleration tier. The bar moves to 0.58, the next price shows
		// 1000, 0Accleration becomes 55, and the coins drop from 3500 to 3000.
		Game.Run("tap CarSelect.BUS1_Acceleration");
		Assert.Equal(0.58f, cs.Bus1_AccelationFill_Bar.fillAmount);
		Assert.Equal("1000", cs.AccelationValue.text);
		Assert.Equal(55, Pref("0Accleration"));
		Assert.Equal(3000, Pref("Tcoins"));
		// Two of these taps pay 1000 and 1500, leaving 500. The third finds the last tier and
		// takes nothing, so the bar stops at 0.72 and the value at 65.
		Game.Run("tap CarSelect.BUS1_Acceleration", "tap CarSelect.BUS1_Acceleration", "tap CarSelect.BUS1_Acceleration");
		Assert.Equal(0.72f, cs.Bus1_AccelationFill_Bar.fillAmount);
		Assert.Equal(500, Pref("Tcoins"));
		Assert.Equal(65, Pref("0Accleration"));
		// At the last tier the next-price label is empty and the button shows the dull sprite.
		Assert.Equal("", cs.AccelationValue_nextupdate.text);
		Assert.Same(cs.dull_button, cs.AccelationValue.GetComponentInParent<Image>().sprite);
		// The 500 left buys one torque tier, taking the bar to 0.5. The second tap can't pay for
		// the next tier, whose price reads 1000 after the reload below.
		Game.Run("tap CarSelect.BUS1_TOURQUE", "tap CarSelect.BUS1_TOURQUE");
		Assert.Equal(0.5f, cs.Bus1_TourqueFill_Bar.fillAmount);
		Assert.Equal(0, Pref("Tcoins"));
		Game.Run("tap CarSelect.BackfromupgradetoGarage");
		Assert.False(On("upgradepanel") || On("upgradeprompt0"));
		// Home is loaded again and the garage reopened, so the bars, the price labels and the dull
		// sprite can only come back from the saved prefs.
		Game.Load("Home");
		Game.Run("frames 2", "tap MainMenu.HometoCArrierMode", "tap MainMenu.ArrivalModetoGarageMenu", "tap CarSelect.Upgrade");
		cs = Game.Get<CarSelect>();
		Assert.Equal(0.72f, cs.Bus1_AccelationFill_Bar.fillAmount);
		Assert.Equal("1500", cs.AccelationValue.text);
		Assert.Equal("1000", cs.Bus1_TourqueFillValue.text);
		// Brake was never bought and shows 0.2.
		Assert.Equal(0.2f, cs.BrakeFill_Bar.fillAmount);
		Assert.Same(cs.dull_button, cs.AccelationValue.GetComponentInParent<Image>().sprite);
	}

	[Fact]
	public void OtherCarsUpgradeFromTheirOwnFirstTier()
	{
		// Car5 is marked bought with 3, and 500 coins pay for exactly one tier. Five NextCar taps
		// reach index 5, whose prompt is upgradeprompt5 and whose bars are named Bus6.
		var cs = Garage("pref Car5 3", "pref Tcoins 500");
		for (int i = 0; i < 5; i++) Game.Run("tap CarSelect.NextCar");
		Game.Run("tap CarSelect.Upgrade", "tap CarSelect.BUS6_Acceleration");
		Assert.True(On("upgradeprompt5"));
		Assert.Equal(0, Pref("Tcoins"));
		Assert.True(cs.Bus6_AccelationFill_Bar.fillAmount > 0.6f);
		// The new fill is saved as a float pref named after the bar, the same key the next test
		// seeds to restore bars.
		Assert.Equal(cs.Bus6_AccelationFill_Bar.fillAmount, PlayerPrefs.GetFloat("Bus6_AccelationFill_Bar"));
	}

	[Fact]
	public void MiddleTierSellsAtItsPriceAndRestoredButtonsDullOnlyAtTheTopTier()
	{
		// Bars are seeded through prefs: Bus2 torque at 0.52, Bus2 brake at 0.5 and Bus4
		// acceleration at 0.8.
		var cs = Garage("pref Car1 3", "pref Car3 3", "pref Tcoins 1000", "pref Bus2_TourqueFill_Bar 0.52", "pref Bus2_BrakeFill_Bar 0.5", "pref Bus4_AccelationFill_Bar 0.8");
		Game.Run("tap CarSelect.NextCar", "tap CarSelect.Upgrade", "tap CarSelect.BUS2_TOURQUE");
		// The middle torque tier costs exactly the 1000 coins and lifts the bar from 0.52 to 0.6.
		Assert.Equal((0.6f, 0), (cs.Bus2_TourqueFill_Bar.fillAmount, Pref("Tcoins")));
		// A restored 0.5 brake bar keeps the normal sprite, while Car3's restored 0.8 acceleration
		// bar is shown dull.
		Assert.NotSame(cs.dull_button, cs.Bus2_BrakeFillValue.GetComponentInParent<Image>().sprite);
		Game.Run("tap CarSelect.BackfromupgradetoGarage", "tap CarSelect.NextCar", "tap CarSelect.NextCar", "tap CarSelect.Upgrade");
		Assert.Same(cs.dull_button, cs.Bus4_AccelationValue.GetComponentInParent<Image>().sprite);
	}
}

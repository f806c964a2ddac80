/*
 * Plays the garage (scene 1) and the ad test scene (13) through the host's command strings, then
 * asserts on which objects made by Scenes.Build are active, on PlayerPrefs and on printed lines.
 * Object names come from Scenes.Fill: the field's name, plus an index for array items. Garage
 * gives Paint fields 4 items, Vehicle fields 2 and the rest 3. The shop tests rest on StoreScore's
 * 1000 price and its per-tab Got flags.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	[Fact]
	public void TabsShowTheirItemsArrowsAndLock()
	{
		Do("load 1");
		Assert.True(Active("TyreParent") && Active("T_arrowParent") && Active("LockImg") && Active("BuyBtn"));
		Assert.False(Active("VehicleParent"));
		Do("click Garage UpgradeVehicle");
		Assert.True(Active("VehicleParent") && Active("V_ArrowParent") && Active("LockImg"));
		Assert.False(Active("TyreParent") || Active("T_arrowParent"));
		Do("click Garage PaintClick");
		Assert.True(Active("PaintVehicleParent") && Active("P_ArrowParent") && Active("Paint1_Buses0"));
		Assert.False(Active("VehicleParent") || Active("V_ArrowParent"));
		Do("click Garage TyreChangeClick");
		Assert.False(Active("PaintVehicleParent") || Active("Paint1_Buses0"));
	}

	[Fact]
	public void ArrowsStepThroughItemsAndHideAtTheEnds()
	{
		Do("load 1", "frames 1");
		Assert.False(Active("T_LeftArrow"));
		// Tyres holds three items, so two right clicks reach the last one, index 2, where the
		// right arrow is expected to hide.
		Do("click Garage T_Right_ArrowClick", "click Garage T_Right_ArrowClick", "frames 1");
		Assert.True(Active("Tyres2") && Active("TyreProp2") && Active("T_LeftArrow"));
		Assert.False(Active("Tyres0") || Active("T_RightArrow"));
		Do("click Garage T_Left_ArrowClick", "click Garage V_Right_ArrowClick", "frames 1");
		Assert.True(Active("Tyres1") && Active("Vehicles1") && Active("V_LeftArrow"));
		Assert.False(Active("Vehicles0") || Active("V_RightArrow"));
		// The vehicle moved to index 1 above, so the second paint set shows. Its four items take
		// three right clicks to reach Paint2_Buses3.
		Do("click Garage PaintClick", "click Garage P_Right_ArrowClick", "click Garage P_Right_ArrowClick", "click Garage P_Right_ArrowClick", "frames 1");
		Assert.True(Active("Paint2_Buses3"));
		Assert.False(Active("Paint2_Buses0") || Active("P_RightArrow"));
	}

	[Fact]
	public void BuyTakesTheMoneyOrSaysNotEnough()
	{
		// The assertions expect one completed level to leave exactly StoreScore's 1000: the tyre
		// takes Score to 0, and the upgrade then falls short.
		CompleteLevel();
		Do("load 1", "click Garage BuyBtnClick");
		Assert.True(Active("BuyDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("GotTyre"));
		Do("click Garage BuyOkbtn");
		Assert.False(Active("BuyDialog") || Active("LockImg") || Active("BuyBtn"));

		Do("click Garage UpgradeVehicle", "click Garage BuyBtnClick");
		Assert.True(Active("NotEnoughDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("GotUpgrade"));
		Do("click Garage NotEnoughOkBtn");
		Assert.False(Active("NotEnoughDialog"));
	}

	[Fact]
	public void WhatIsBoughtStaysUnlockedAndIsNotSoldTwice()
	{
		CompleteLevel();
		Do("load 1", "click Garage BuyBtnClick");
		CompleteLevel();
		Do("load 1");
		Assert.False(Active("LockImg") || Active("BuyBtn"));
		Do("click Garage BuyBtnClick");
		Assert.False(Active("BuyDialog"));
		// Two completed levels minus one tyre leave 1000, and a click on a tyre already owned must
		// not spend it.
		Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
		Do("click Garage PaintClick");
		// GotTyre unlocks only the tyre tab, while paint and vehicle still read their own flags.
		Assert.True(Active("LockImg") && Active("BuyBtn"));
		Do("click Garage UpgradeVehicle");
		Assert.True(Active("LockImg") && Active("BuyBtn"));
	}

	[Fact]
	public void NextSavesOnlyBoughtChoicesAndBackGoesToTheMenu()
	{
		CompleteLevel();
		// A load asked for by a click takes effect at the end of a frame, so loadedLevel is
		// checked only after frames 1.
		Do("load 1", "click Garage BuyBtnClick", "click Garage T_Right_ArrowClick", "click Garage V_Right_ArrowClick", "click Garage NextBtnClick", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Tyre"));
		// The vehicle was chosen but not bought, so no Vehicle key may exist at all. GetInt would
		// return 0 either way, which is why the key set is checked.
		Assert.DoesNotContain("Vehicle", PlayerPrefs.values.Keys);
		Do("load 1", "click Garage BackBtnClick", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PaintSetFollowsTheVehicle()
	{
		Do("load 1", "click Garage V_Right_ArrowClick", "click Garage PaintClick");
		Assert.True(Active("Paint2_Buses0"));
		Assert.False(Active("Paint1_Buses0"));
		Do("click Garage UpgradeVehicle", "click Garage V_Left_ArrowClick", "click Garage PaintClick");
		Assert.True(Active("Paint1_Buses0"));
		Assert.False(Active("Paint2_Buses0"));
	}
}

public class AdTestTests : Play
{
	[Fact]
	public void AdTestDrivesTheBannerAndInterstitials()
	{
		// The stub prints MoPub lines only after showLogs(true), so this line shows that logging
		// was turned on during the load.
		Assert.Contains("MoPub: logs on", Do("load 13"));
		// The stub prints a banner line only when the state changes, so the banner is first set to
		// none so that createBanner prints.
		Do("click AdTest destroyBanner");
		Assert.Contains("banner: up at BOTTOM_CENTER", Do("click AdTest createBanner"));
		// Host.Click converts the text "true" to the method's parameter type.
		Assert.Contains("banner: hidden", Do("click AdTest hideBanner true"));
		Assert.Contains("banner: none", Do("click AdTest destroyBanner"));
		Assert.Contains("MoPub: loaded unit", Do("click AdTest loadInterstitial unit"));
		Assert.Contains("ad shown: unit", Do("click AdTest showInterstitial unit"));
		// A shown interstitial leaves the stub's loaded set, so a second show without a new load
		// fails.
		Assert.Contains("MoPub: unit is not loaded", Do("click AdTest showInterstitial unit"));
	}
}

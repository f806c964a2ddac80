// The host's scene builders: each scene of the build, made from code with the objects and fields
// that its scripts name (scene files are not written).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// 0 Menu (its scripts are not in the project), 1 Garage, 2 to 11 the levels, 12 FreeMode, 13 AdTest.
	public static void Build(int index)
	{
		Application.loadedLevelName = index == 0 ? "Menu" : index == 1 ? "Garage" : index == 12 ? "FreeMode" : index == 13 ? "AdTest" : "Level" + (index - 1);
		if (index == 1)
			Garage();
		else if (index == 13)
			new GameObject("AdTest").AddComponent<MopubTestingScript>();
		else if (index > 1 && index < 13)
			Level();
	}

	static void Level()
	{
		var ui = new GameObject("UiCamera");
		ui.AddComponent<AudioSource>();
		var game = ui.AddComponent<GameController>();
		game.Hcamera = ui.AddComponent<Camera>();
		game.rotate_script = new Rotation[0];
		Fill(game, field => field == "Missions" ? 5 : 3);
		foreach (var hidden in new[] { game.PauseDialoge, game.Gamedialoge, game.Nextbutton, game.FeulDialoug, game.MoneyScore.gameObject, game.TimeScore.gameObject })
			hidden.SetActive(false);
		game.MissionDialoug.AddComponent<Image>().sprite = game.Missions[0];
		game.Gamedialoge.AddComponent<Image>();
		new GameObject("Counter").AddComponent<Counter>();

		Place("Names", 20.9f, 0).AddComponent<SpriteRenderer>();
		var help = new GameObject("help");
		help.AddComponent<HelpString>().myFont = help.AddComponent<TextMesh>();

		var truck = Place("Truck", 0, 1);
		truck.AddComponent<Collider>();
		truck.AddComponent<Fuelup>().FeulDialouge = game.FeulDialoug;
		truck.AddComponent<FeulUp>();
		truck.AddComponent<Handbrake>().Handbrakes = new Texture2D(64, 64) { name = "Handbrake" };
		var pad = Place("FuelPad", 10, 0);
		pad.tag = "fuel";
		pad.AddComponent<MeshRenderer>();
		pad.AddComponent<Collider>();
		var can = Place("FeulCan", 20, 1);
		can.tag = "feul";
		can.AddComponent<Collider>();

		new GameObject("Fan").AddComponent<FanRotate>();
		var stone = new GameObject("Stone");
		var fall = stone.AddComponent<FallingStone>();
		fall.fallingObject = stone;
		fall.mainCamera = game.MainCamera.AddComponent<Camera>();
		fall.uiCamera = game.Hcamera;
		Fill(fall, field => 0);
	}

	static void Garage()
	{
		var garage = new GameObject("Garage").AddComponent<GarageSelection>();
		garage.TotalTyres = 3;
		garage.TotalVehicles = 2;
		garage.TotalColors = 4;
		Fill(garage, field => field.StartsWith("Paint") ? 4 : field.StartsWith("Vehicle") ? 2 : 3);
		// The first tyre and vehicle show; every paint waits for the paint tab.
		var hidden = garage.Tyres.Skip(1).Concat(garage.TyreProp.Skip(1)).Concat(garage.Vehicles.Skip(1)).Concat(garage.VehicleProp.Skip(1));
		foreach (var item in hidden.Concat(garage.Paint1_Buses).Concat(garage.Paint2_Buses).Append(garage.NotEnoughDialog).Append(garage.BuyDialog))
			item.SetActive(false);
	}

	static GameObject Place(string name, float x, float y)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	// Gives each empty public field of a script a new object named after the field: a GameObject,
	// a component on a new GameObject, a sprite or a clip; arrays get length(field) of them.
	static void Fill(Component script, Func<string, int> length)
	{
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.GetValue(script) == null))
		{
			if (!field.FieldType.IsArray)
			{
				field.SetValue(script, Make(field.FieldType, field.Name));
				continue;
			}
			var items = Array.CreateInstance(field.FieldType.GetElementType(), length(field.Name));
			for (int i = 0; i < items.Length; i++)
				items.SetValue(Make(items.GetType().GetElementType(), field.Name + i), i);
			field.SetValue(script, items);
		}
	}

	static object Make(Type type, string name)
	{
		if (type == typeof(GameObject))
			return new GameObject(name);
		if (type.IsSubclassOf(typeof(Component)))
			return new GameObject(name).AddComponent(type);
		return Activator.CreateInstance(type, name);
	}
}

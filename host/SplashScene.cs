// Scene "Splash", the first scene: the objects that live for the whole run (game state, analytics,
// ads, billing, push reminders, offers, and energy, under GameState). GameState loads "Menus" 0.1 s
// after it wakes.
using UnityEngine;

public static partial class Scenes
{
	static void BuildSplash()
	{
		GameObject state = Add<GameState>("GameState").gameObject;
		Add<EnergyHandler>("EnergyHandler", state.transform);
		Add<GAManager>("GAManager");
		Add<UpsightAdmanager>("UpsightAdmanager", null, "UpsightManager");
		Add<InAppHandler>("InAppHandler");
		Add<FuelPushServiceHandler>("FuelPushServiceHandler", null, "FuelServiceManager");
		Add<CustomTapJoyScript>("CustomTapJoyScript");
	}
}

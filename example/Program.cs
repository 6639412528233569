// The start: plays the game on the engine stand-in from the start screen through a round and back,
// printing a line for each thing that a player would see.
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(0);
string level = string.Empty, score = string.Empty;
int misses = 0;
bool menu = false, played = false;
for (int frame = 0; frame < 3000 && !(played && level == "Tittle"); frame++)
{
	Player.Act();
	Engine.Step();
	if (Application.loadedLevelName != level)
	{
		level = Application.loadedLevelName;
		played |= level == "hardLove";
		menu = false;
		score = Scenes.controller.score.text;
		Console.WriteLine($"{Time.time:0.00}s level {level} loaded");
	}
	if (Scenes.controller.score.text != score)
	{
		score = Scenes.controller.score.text;
		Console.WriteLine($"{Time.time:0.00}s score {score}");
	}
	if (GameController.missCount != misses)
	{
		misses = GameController.missCount;
		Console.WriteLine($"{Time.time:0.00}s misses {misses}");
	}
	if (!menu && Engine.Components<goBackTOmainMenu>().Count > 0)
	{
		menu = true;
		Console.WriteLine($"{Time.time:0.00}s retry menu, Back clicked");
	}
}

// The start: builds "Menu_Scene" as Unity would load it, runs frames for a few seconds and prints what the screen shows.
// A second run in the same process is a later start: the player's values are kept.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset();
		Console.WriteLine("== First start ==");
		Start();
		PlayerPrefs.SetInt("isFirstEnter", 1);
		Console.WriteLine("== Later start (isFirstEnter 1) ==");
		Start();
	}

	static void Start()
	{
		foreach (GameObject go in Host.Roots()) UnityEngine.Object.DestroyImmediate(go);
		MenuScene.Load();
		Host.Run(3f);
		Console.Write(Build.Screen());
		Console.WriteLine("Coins: " + PlayerPrefs.GetInt("TotalCoinsGet"));
	}
}

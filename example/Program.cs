// The start: does Unity's part for the train-selection screen. It loads the scene, then reads
// lines: "wait S" lets S seconds pass, ShareToUnlockTrain, OnUnlockTraina and SetCoinAndClose
// call the methods that the scene's buttons are wired to, and any other word is a tap on the
// button of that name. After each line it prints the screen and the level loaded, if any.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		TrainSelectionScene.Load();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			TrainSelectionHandler handler = TrainSelectionHandler.Instance;
			if (words[0] == "wait" && words.Length > 1)
				Engine.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "ShareToUnlockTrain")
				handler.ShareToUnlockTrain();
			else if (words[0] == "OnUnlockTraina")
				handler.OnUnlockTraina();
			else if (words[0] == "SetCoinAndClose")
				handler.SetCoinAndClose();
			else
				handler.OnButtonClick(words[0]);
			Show();
		}
	}

	static void Show()
	{
		Console.WriteLine("---- screen ----");
		Console.Write(Engine.Render());
		if (Application.loadedLevelName != "TrainSelection")
			Console.WriteLine("Loaded level: " + Application.loadedLevelName);
		Console.WriteLine("----------------");
	}
}

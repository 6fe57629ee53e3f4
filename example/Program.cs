// The player: does Unity's part of loading a scene and sending it its messages.
// dotnet run --project example -- SCENE [BUTTON TEXT]...
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Scene names as the player and LoadLevel use them; any other level name ends the run in Main.
/// </summary>
public class Player
{
	static Dictionary<string,Type> scenes=new Dictionary<string,Type>
	{
		{"anasel",typeof(AnaSelCode)},
		{"Confirm",typeof(Confirm)},
		{"CopyrightScene",typeof(CopyrightScene)},
		{"FinalScore",typeof(FinalScoreCode)},
	};

	// Starts a scene: its script with a new skin, as the scene file gives it, then Awake, Start and a first frame.
	public static MonoBehaviour Load (string scene)
	{
		Console.WriteLine("--- scene "+scene);
		Application.loadedLevelName=scene;
		MonoBehaviour script=(MonoBehaviour)Activator.CreateInstance(scenes[scene]);
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			// GetFields finds only public fields, so a skin held in a private field stays null.
			if (field.FieldType==typeof(GUISkin)) field.SetValue(script,new GUISkin());
		}
		script.SendMessage("Awake");
		script.SendMessage("Start");
		script.SendMessage("OnGUI");
		return script;
	}

	// Clicks the button with that text and draws a frame; a quit that was asked for is sent on as OnApplicationQuit.
	public static void Click (MonoBehaviour script,string text)
	{
		Console.WriteLine("--- click "+text);
		GUI.click=text;
		script.SendMessage("OnGUI");
		// A click whose text matched no button this frame is dropped here, so it cannot fire in a
		// later frame.
		GUI.click=null;
		if (Application.quitRequested) script.SendMessage("OnApplicationQuit");
	}

	static void Main (string[] args)
	{
		if (args.Length==0)
		{
			Console.WriteLine("usage: dotnet run --project example -- SCENE [BUTTON TEXT]...   scenes: "+string.Join(", ",scenes.Keys));
			return;
		}
		string scene=args[0];
		int next=1;
		while (scenes.ContainsKey(scene))
		{
			MonoBehaviour script=Load(scene);
			// A click that loads another level, asks to quit or uses the last argument ends this
			// scene's loop.
			while (Application.loadedLevelName==scene&&!Application.quitRequested&&next<args.Length)
			{	Click(script,args[next++]); }
			if (Application.quitRequested)
			{
				Console.WriteLine("--- the program stops");
				return;
			}
			// The arguments ran out while still on this scene.
			if (Application.loadedLevelName==scene) return;
			scene=Application.loadedLevelName;
		}
		Console.WriteLine("--- loaded level "+scene);
	}
}

// The engine's part, and no more: builds the store scene as Unity would load it, enables the store,
// runs frames (Update on every component, coroutines, then OnGUI, which prints what it draws) and
// feeds taps read from standard input, one "x y" a line in screen pixels from the top-left. It stops at
// the end of input or once a scene is loaded, and saves PlayerPrefs.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class StoreHost
{
	private static Stopwatch clock = Stopwatch.StartNew();
	private static float lastRealTime;

	public static void Main()
	{
		store_uiScript store = OpenStore();
		string line;
		while (Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
		{
			string[] point = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (point.Length == 2)
				Tap(store, float.Parse(point[0]), float.Parse(point[1]));
		}
		if (Application.loadedLevelName != null)
			Console.WriteLine("stopped: scene " + Application.loadedLevelName + " loaded");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Builds the store scene, enables the store and prints its first frame.
	/// </summary>
	public static store_uiScript OpenStore()
	{
		Application.loadedLevelName = null;
		GameObject gameObject = new GameObject("Store");
		gameObject.AddComponent<AudioSource>();
		store_uiScript store = gameObject.AddComponent<store_uiScript>();
		// Missing art: a blank placeholder named after each texture field.
		foreach (FieldInfo field in typeof(store_uiScript).GetFields())
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(store, new Texture2D(1, 1) { name = field.Name });
		store.pickupSound = new AudioClip { name = "pickupSound" };
		store.fullSound = new AudioClip { name = "fullSound" };
		store.mSkin = new GUISkin { customStyles = Array.ConvertAll(new GUIStyle[7], style => new GUIStyle()) };
		store.loading = new GameObject("Loading").AddComponent<Loading>();
		store.FreeCoinObj = new GameObject("FreeCoinObj");
		store.FreeCoinObj.SetActive(false);

		gameObject.SendMessage("OnEnable");
		Frame(store);
		return store;
	}

	/// <summary>
	/// One frame in game time, the real time since start; the frame drawn is printed unless silent.
	/// </summary>
	public static void Frame(store_uiScript store, bool print = true)
	{
		float now = (float)clock.Elapsed.TotalSeconds;
		Time.deltaTime = (now - lastRealTime) * Time.timeScale;
		Time.time += Time.deltaTime;
		lastRealTime = now;

		store.gameObject.SendMessage("Update");
		store.loading.gameObject.SendMessage("Update");
		MonoBehaviour.RunCoroutines();

		TextWriter output = Console.Out;
		if (!print)
			Console.SetOut(TextWriter.Null);
		Console.WriteLine("--- frame at " + Time.time.ToString("0.00") + " s");
		store.gameObject.SendMessage("OnGUI");
		if (store.FreeCoinObj.activeSelf)
			Console.WriteLine("panel FreeCoinObj shown");
		Console.SetOut(output);
	}

	/// <summary>
	/// A tap at x, y from the top-left: a press frame, then a release frame, which is printed.
	/// </summary>
	public static void Tap(store_uiScript store, float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseButtonHeld = true;
		Frame(store, false);
		Input.mouseButtonHeld = false;
		Frame(store);
	}
}

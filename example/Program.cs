// Does the Unity engine's part: builds the two levels' scenes and calls the scripts' messages frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Scripts added through Add for the current level, in the order added. LoadLevel and Frame
	/// send messages in this order. A component added with AddComponent alone, such as the
	/// SpriteRenderer, never appears here and gets no messages.
	/// </summary>
	static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>
	/// Holds the enumerators returned by Start methods that are coroutines. Frame steps each one
	/// once until it ends.
	/// </summary>
	static List<IEnumerator> coroutines = new List<IEnumerator>();

	static T Add<T> (GameObject owner) where T : MonoBehaviour, new() {
		T script = owner.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	public static void LoadLevel (int level) {
		// In the stub this empties the scene list, so GameObject.Find sees only the objects built
		// below. The two lists are cleared as well, so the old level's scripts get no more
		// messages.
		Application.LoadLevel(level);
		scripts.Clear();
		coroutines.Clear();
		if (level == 0) {	// the menu
			new GameObject("Main_Camera");
			CreditText credits = Add<CreditText>(new GameObject("GUI Text"));
			credits.text = "Credits: code and art by the team";
			// Frame sends OnGUI only to enabled scripts, so none of the credits text is drawn at
			// first.
			credits.enabled = false;
			BackgroundGen background = Add<BackgroundGen>(new GameObject("Background"));
			background.NumX = 3;
			background.NumY = 2;
			background.Bushs = new GameObject[] { new GameObject("Bush") };
			Add<Advisor>(new GameObject("Advisor"));
			GameObject button = new GameObject("ButtonCredits");
			ButtonCredits buttonCredits = Add<ButtonCredits>(button);
			buttonCredits.textureOrg = new Sprite { name = "credits_normal" };
			buttonCredits.textureHov = new Sprite { name = "credits_hover" };
			button.AddComponent<SpriteRenderer>().sprite = buttonCredits.textureOrg;
		} else {	// the game
			Add<GameManager>(new GameObject("MainCamera"));
			AdvertisementTest ads = Add<AdvertisementTest>(new GameObject("Ads"));
			ads.gameId = "1234567";
			ads.testMode = true;
			ads.btnSpeedUp = new Texture2D { name = "btnSpeedUp" };
			ads.btnFishing = new Texture2D { name = "btnFishing" };
			ads.btnNpower = new Texture2D { name = "btnNpower" };
		}
		// Every script gets Awake before any script gets Start.
		foreach (MonoBehaviour script in scripts) Send(script, "Awake");
		foreach (MonoBehaviour script in scripts) {
			// A Start declared void returns null here and is dropped. A Start that returns
			// IEnumerator has not run a line yet and first runs on the next Frame.
			IEnumerator coroutine = Send(script, "Start") as IEnumerator;
			if (coroutine != null) coroutines.Add(coroutine);
		}
	}

	public static void Frame (float deltaTime) {
		Time.deltaTime = deltaTime;
		// MoveNext runs each coroutine to its next yield, and the coroutines that have ended are
		// removed in the same pass. Current is never read, so whatever is yielded, the coroutine
		// resumes on the next Frame, before OnGUI is sent.
		coroutines.RemoveAll(coroutine => !coroutine.MoveNext());
		foreach (MonoBehaviour script in scripts) if (script.enabled) Send(script, "OnGUI");
	}

	public static object Send (MonoBehaviour script, string message) {
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// Invoke passes no arguments, so only parameterless messages work. A missing method gives
		// null, not an error.
		return method == null ? null : method.Invoke(script, null);
	}

	static void Main () {
		LoadLevel(0);
		for (int i = 0; i < 3; i++) Frame(0.5f);
		GameObject button = GameObject.Find("ButtonCredits");
		foreach (string message in new string[] { "OnMouseEnter", "OnMouseExit", "OnMouseDown" }) {
			Send(button.GetComponent<ButtonCredits>(), message);
			Debug.Log(message + ": sprite " + button.GetComponent<SpriteRenderer>().sprite.name);
		}
		Debug.Log("Camera at " + GameObject.Find("Main_Camera").transform.position);
		Frame(0.5f);

		LoadLevel(1);
		GameManager manager = GameObject.Find("MainCamera").GetComponent<GameManager>();
		// Runs at most 100 frames of 0.02 s, that is 2 s of game time, and stops after the first
		// frame that sets any power-up flag.
		for (int i = 0; i < 100 && !(manager.UPbutton1 || manager.UPbutton2 || manager.UPbutton3); i++) Frame(0.02f);
		GameObject.Find("Ads").GetComponent<AdvertisementTest>().LevelLoad();
		// The tests expect LevelLoad to leave loadedLevel at 0. Only this call rebuilds that
		// level's objects and scripts.
		LoadLevel(Application.loadedLevel);
		Debug.Log("Level " + Application.loadedLevel + " loaded");
		Frame(0.5f);
	}
}

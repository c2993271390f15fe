// Stand-in for the Unity engine's own running part, which the start calls in Unity's place:
// loading a scene, a clock whose frames fire due Invokes and call Update, and a plain text
// renderer of the UI in place of the real one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		static int frame;

		// Drops the last scene's objects, lets build make the new ones, then calls Awake and
		// OnEnable, then Start, on the behaviours in the order they were made.
		public static void LoadScene(string name, Action build)
		{
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			Application.loadedLevelName = name;
			build();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				behaviour.Call("Awake");
				behaviour.Call("OnEnable");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				behaviour.Call("Start");
		}

		internal static void Schedule(float at, Action action)
		{
			invokes.Add(new KeyValuePair<float, Action>(at, action));
		}

		// Runs frames until the clock has moved on by the given seconds.
		public static void Advance(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
			{
				Time.time = ++frame * Time.deltaTime;
				// Invokes fire in time order; one made during this frame waits for the next.
				foreach (KeyValuePair<float, Action> invoke in invokes.Where(i => i.Key <= Time.time + 0.0001f).OrderBy(i => i.Key).ToList())
				{
					invokes.Remove(invoke);
					invoke.Value();
				}
				foreach (MonoBehaviour behaviour in behaviours.ToArray())
					if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
						behaviour.Call("Update");
			}
		}

		// One line for each active UI object, indented under its parent: its text, whether its
		// image shows and whether its button takes taps.
		public static string Render()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject o in objects.Where(o => o.transform is RectTransform && o.activeInHierarchy))
			{
				int depth = 0;
				for (Transform t = o.transform.parent; t != null; t = t.parent)
					depth++;
				screen.Append(new string(' ', depth * 2) + o.name);
				Text text = o.GetComponent<Text>();
				if (text && text.enabled && text.text != string.Empty)
					screen.Append(" \"" + text.text + "\"");
				Image image = o.GetComponent<Image>();
				if (image && !image.enabled)
					screen.Append(" (hidden)");
				Button button = o.GetComponent<Button>();
				if (button)
					screen.Append(button.interactable ? " [tap]" : " [off]");
				screen.AppendLine();
			}
			return screen.ToString();
		}
	}
}

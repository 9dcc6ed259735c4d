// Plain stand-in for the Flurry analytics SDK's plug-in (TTUties): sends nothing, prints each event and
// its parameters, and the duration of a timed event in scaled seconds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TTUties
{
	public class FlurryAnalytics
	{
		static FlurryAnalytics _instance;
		readonly Dictionary<string, float> _started = new Dictionary<string, float>();

		public static FlurryAnalytics Instance()
		{
			if (_instance == null)
			{
				_instance = new FlurryAnalytics();
				Debug.Log("Flurry: session started");
			}
			return _instance;
		}
		public void LogEvent(string name) => LogEvent(name, null);
		public void LogEvent(string name, Dictionary<string, string> parameters) => Debug.Log("Flurry: " + name + Text(parameters));
		public void LogTimedEvent(string name)
		{
			_started[name] = Time.time;
			Debug.Log("Flurry: " + name + " started");
		}
		public void EndTimedEvent(string name, Dictionary<string, string> parameters)
		{
			string duration = _started.Remove(name, out float start) ? $" after {Time.time - start:0.##} s" : " (not started)";
			Debug.Log("Flurry: " + name + " ended" + duration + Text(parameters));
		}
		static string Text(Dictionary<string, string> parameters) => parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
	}

	public static class FlurryAnalyticsAgent
	{
		// The first caller's object is kept across scenes; a later one's is destroyed.
		public static void RetainGameObject(ref bool found, GameObject go)
		{
			if (found)
			{
				Object.Destroy(go);
				return;
			}
			found = true;
			Object.DontDestroyOnLoad(go);
		}
	}
}

// Plain stand-ins for the maker's shared classes (DORMEZO*): analytics and settings handed on, an
// interstitial ad service that shows nothing, a store that answers unpaid, a network check and a button
// sound. Each prints through Debug.Log what it is asked.
using System.Collections.Generic;
using System.Net.NetworkInformation;
using TTUties;
using UnityEngine;

public static class DORMEZOFlurrySc
{
	public static void LogEvent(string name) => FlurryAnalytics.Instance().LogEvent(name);
	public static void LogEvent(string name, Dictionary<string, string> parameters) => FlurryAnalytics.Instance().LogEvent(name, parameters);
	public static void LogTimedEvent(string name) => FlurryAnalytics.Instance().LogTimedEvent(name);
	public static void EndTimedEvent(string name, Dictionary<string, string> parameters) => FlurryAnalytics.Instance().EndTimedEvent(name, parameters);
}

public static class DORMEZOPlayerPrefsWrapperSc
{
	public static string GetValue(string key, string defaultValue) => Said("get " + key, PlayerPrefs.GetString(key, defaultValue));
	public static int GetValue(string key, int defaultValue) => Said("get " + key, PlayerPrefs.GetInt(key, defaultValue));
	public static void SetValue(string key, string value) => PlayerPrefs.SetString(key, Said("set " + key, value));
	public static void SetValue(string key, int value) => PlayerPrefs.SetInt(key, Said("set " + key, value));
	public static void Save()
	{
		Debug.Log("Prefs: saved");
		PlayerPrefs.Save();
	}
	static T Said<T>(string what, T value)
	{
		Debug.Log("Prefs: " + what + " = " + value);
		return value;
	}
}

// Interstitial ads: a cached ad stands for each location; showing one uses it up.
public static class DORMEZOChartBoostSc
{
	static readonly HashSet<string> _cached = new HashSet<string>();

	public static void CacheInterstitial(string location)
	{
		_cached.Add(location);
		Debug.Log("ChartBoost: interstitial cached for " + location);
	}
	public static bool HasCacheInterstitial(string location) => _cached.Contains(location);
	public static void ShowInterstitial(string location) => Debug.Log(_cached.Remove(location) ? "ChartBoost: interstitial shown at " + location : "ChartBoost: no interstitial cached for " + location);
}

// The store always answers unpaid, so the lock stays.
public class DORMEZOPurchasableItemButtonSc : MonoBehaviour
{
	public void BuyItem() => Debug.Log("Store: the purchase of " + transform.parent.gameObject.name + " was not completed");
}

public class DORMEZOSingleton<T> where T : new()
{
	static T _instance;
	public static T Instance => _instance == null ? _instance = new T() : _instance;
}

public class DORMEZONetworkCheck
{
	public void Init() => Debug.Log("Network available: " + NetworkInterface.GetIsNetworkAvailable());
}

public class DORMEZOButtonPressedAnimSc : MonoBehaviour
{
	static AudioClip _defaultSound;
	AudioSource _audio;

	public static void SetDefaultSound(AudioClip clip) => _defaultSound = clip;
	void OnMouseDown()
	{
		if (!_audio)
			_audio = gameObject.AddComponent<AudioSource>();
		_audio.PlayOneShot(_defaultSound);
	}
}

// Plain stand-in for the Kamcord video recording SDK: records nothing, keeps whether it records and how
// long the last recording lasted in scaled seconds, and prints what it is asked.
using UnityEngine;

public static class Kamcord
{
	static bool _recording;
	static float _start;
	static float _length = -1;

	public static bool IsEnabled() => true;
	public static void StartRecording()
	{
		_recording = true;
		_start = Time.time;
		Debug.Log("Kamcord: recording started");
	}
	public static void StopRecording()
	{
		if (_recording)
			_length = Time.time - _start;
		_recording = false;
		Debug.Log("Kamcord: recording stopped");
	}
	public static void ShowView() => Debug.Log(_length < 0 ? "Kamcord: nothing recorded" : $"Kamcord: replay of {_length:0.##} s");
}

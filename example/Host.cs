using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: sends the scripts their messages as Unity does, on live and active objects,
/// and moves time on by one fixed step each frame.
/// </summary>
public static class Host
{
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>As the scene loads: Awake, then UnityScript's Main.</summary>
	public static void Load()
	{
		Send("Awake", evenDisabled: true);
		Send("Main", evenDisabled: true);
	}

	/// <summary>
	/// One frame: Start for behaviours that have not had it, FixedUpdate, Update, the due
	/// coroutines, LateUpdate, then OnGUI with the player's click point and key, if any.
	/// </summary>
	public static void Frame(Vector2? click = null, string key = null)
	{
		Time.deltaTime = 0.02f;
		Time.time += Time.deltaTime;
		Input.keysDown.Clear();
		if (key != null)
			Input.keysDown.Add(key);
		foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			if (behaviour.enabled && started.Add(behaviour))
				Call(behaviour, "Start");
		Send("FixedUpdate");
		Send("Update");
		MonoBehaviour.ResumeCoroutines();
		Send("LateUpdate");
		GUI.shown.Clear();
		GUI.clickPoint = click;
		Send("OnGUI");
		GUI.clickPoint = null;
	}

	/// <summary>As play ends: OnApplicationQuit, then the scene is unloaded.</summary>
	public static void Quit()
	{
		Send("OnApplicationQuit", evenDisabled: true);
		foreach (var gameObject in Object.FindObjectsOfType<GameObject>(true).Where(g => g.transform.parent == null))
			Object.Destroy(gameObject);
		started.Clear();
		Time.time = 0;
	}

	static void Send(string message, bool evenDisabled = false)
	{
		foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			if (behaviour && behaviour.gameObject.activeInHierarchy && (evenDisabled || behaviour.enabled))
				Call(behaviour, message);
	}

	static void Call(MonoBehaviour behaviour, string message) =>
		behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)
			?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
}

/*
 * Keeps one live object per save section type and stores each as JSON in PlayerPrefs, keyed by
 * save name, slot and type name. Initialize sets the name, adds a hook that saves when the app is
 * paused, and loads. Load and NewGame swap in new section objects, so callers should fetch them
 * through Get each time. Once achievements have started, the MissionSave object survives both, and
 * each call ends with the refresh callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public static class SaveObject
{
	class ObscuredIntConverter : JsonConverter<ObscuredInt>
	{
		public override ObscuredInt Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options) { return reader.GetInt32(); }
		public override void Write(Utf8JsonWriter writer, ObscuredInt value, JsonSerializerOptions options) { writer.WriteNumberValue((int)value); }
	}

	/// <summary>
	/// Get throws for any type not listed here, because only these types are in the dictionary.
	/// </summary>
	static readonly Type[] sectionTypes = { typeof(Progress), typeof(Times), typeof(Settings), typeof(KongStats), typeof(MissionSave) };
	static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, Converters = { new ObscuredIntConverter() } };
	static Dictionary<Type, object> sections = new Dictionary<Type, object>();
	static string saveName;
	static string slot = "";
	static Action refreshCallback;

	/// <summary>Writes the save when the app goes to the background, as a device may close it from there.</summary>
	class SaveOnPause : MonoBehaviour
	{
		void OnApplicationPause(bool paused)
		{
			if (paused)
				Save();
		}
	}

	/// <summary>
	/// Every section has its defaults before any load, so Get works even before Initialize.
	/// </summary>
	static SaveObject()
	{
		foreach (Type type in sectionTypes)
			sections[type] = Activator.CreateInstance(type);
	}

	static string Key(Type type)
	{
		// For example, saveName "game" and slot "2" give "game2.Progress".
		return saveName + slot + "." + type.Name;
	}

	public static bool Initialize(string name, object arg2 = null)
	{
		// Calling again with the same name does nothing and returns false; each new name adds
		// another pause hook.
		if (name == saveName)
			return false;
		saveName = name;
		GameObject go = new GameObject("SaveObject");
		UnityEngine.Object.DontDestroyOnLoad(go);
		go.AddComponent<SaveOnPause>();
		Load();
		return true;
	}

	public static void Load(string slot = null)
	{
		if (slot != null)
			SaveObject.slot = slot;
		// Taken before the loop replaces it, so KeepMissions can restore the live one.
		MissionSave missions = Get<MissionSave>();
		foreach (Type type in sectionTypes)
		{
			string key = Key(type);
			// A missing key gets the defaults; stored JSON is read field by field, so fields
			// absent from it keep their initial values.
			sections[type] = PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize(PlayerPrefs.GetString(key), type, json) : Activator.CreateInstance(type);
		}
		KeepMissions(missions);
		Refresh();
	}

	public static void Save()
	{
		foreach (Type type in sectionTypes)
			PlayerPrefs.SetString(Key(type), JsonSerializer.Serialize(sections[type], type, json));
		PlayerPrefs.Save();
	}

	public static T Get<T>() where T : class, new()
	{
		return (T)sections[typeof(T)];
	}

	public static void Refresh()
	{
		if (refreshCallback != null)
			refreshCallback();
	}

	public static void NewGame()
	{
		MissionSave missions = Get<MissionSave>();
		// Settings survive; every other section restarts from its defaults and is saved at once.
		foreach (Type type in sectionTypes)
			if (type != typeof(Settings))
				sections[type] = Activator.CreateInstance(type);
		KeepMissions(missions);
		Save();
		Refresh();
	}

	/// <summary>Once FPI.StartMissions has started the achievements (and set the callback), they write into the MissionSave they were given: a reload or a new game keeps it.</summary>
	static void KeepMissions(MissionSave missions)
	{
		if (MissionMaster2.UpdateAchievementCallback != null)
			sections[typeof(MissionSave)] = missions;
	}

	public static void SetRefreshCallback(Action callback)
	{
		refreshCallback = callback;
	}
}

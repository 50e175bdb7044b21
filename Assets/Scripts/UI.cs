/*
 * Builds the interface at start: every prefab under Resources/UI is instantiated under one
 * persistent root, each child object is registered by name as an item and each UIPage as a page,
 * and all pages start hidden. GetPage loads a missing page on demand. React turns a reaction
 * string into a reflected method call, which is how buttons, sliders and pages run their handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class UI
{
	static GameObject root;
	static Dictionary<string, UIPage> pages = new Dictionary<string, UIPage>();
	static Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();
	static GameObject pointed;

	public static void Initialize()
	{
		root = new GameObject("UI");
		UnityEngine.Object.DontDestroyOnLoad(root);
		caller.Listen("hideEverything", HideEverything);
		foreach (GameObject prefab in Resources.LoadAll<GameObject>("UI"))
			Add(prefab);
		// Needs an item named pointer in some UI prefab; otherwise FPI.pointer is null.
		FPI.pointer = Get("pointer");
		ready = true;
	}

	/// <summary>Instantiates a page prefab, registers its items and its pages (a page may hold sub-pages such as tabs), all hidden.</summary>
	static void Add(GameObject prefab)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.name = prefab.name;
		go.transform.SetParent(root.transform, false);
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			items[t.name] = t.gameObject;
		foreach (UIPage page in go.GetComponentsInChildren<UIPage>(true))
		{
			pages[page.name] = page;
			page.gameObject.SetActive(false);
		}
	}

	public static GameObject Get(string name, bool flag = false)
	{
		GameObject go;
		items.TryGetValue(name, out go);
		return go;
	}

	public static T Get<T>(string name) where T : Component
	{
		GameObject go = Get(name);
		return go ? go.GetComponent<T>() : null;
	}

	public static UIPage GetPage(string name, bool flag = false)
	{
		UIPage page;
		// Reloads a page destroyed since it was registered; the prefab must be Resources/UI/NAME
		// and hold a page of that name, or this throws.
		if (!pages.TryGetValue(name, out page) || !page)
			Add(Resources.Load<GameObject>("UI/" + name));
		return pages[name];
	}

	public static void PreloadPage(string name)
	{
		GetPage(name);
	}

	public static IEnumerable<UIPage> allPages { get { return pages.Values; } }

	public static void ShowGroup(string name)
	{
		// Loops over a copy because reactions run by Show may add pages.
		foreach (UIPage page in new List<UIPage>(pages.Values))
			if (page && page.group == name) page.Show();
	}

	public static void HideGroup(string name, bool instant = false)
	{
		foreach (UIPage page in new List<UIPage>(pages.Values))
			if (page && page.group == name) page.Hide(instant);
	}

	/// <summary>Clears the screen (but the portal under way) without the pages' hide reactions, so a page shown next in the same frame (the title screen, which destroys itself on hide) stays.</summary>
	static void HideEverything()
	{
		foreach (UIPage page in new List<UIPage>(pages.Values))
			if (page && page.isShown && !(page is Transition)) page.Hide(true, true);
	}

	public static void PointTo(string itemName, GameObject pointer)
	{
		PointTo(Get(itemName), pointer);
	}

	public static void PointTo(GameObject target, GameObject pointer)
	{
		// Once reparented onto the target, the pointer moves and hides with it until StopPointing.
		pointer.transform.SetParent(target.transform, false);
		pointer.transform.localPosition = Vector3.zero;
		pointer.SetActive(true);
		pointed = pointer;
	}

	internal static void StopPointing()
	{
		if (pointed) pointed.SetActive(false);
		pointed = null;
	}

	public static Caller caller { get; } = new Caller();
	public static bool ready { get; private set; }

	public static string Timify(int seconds)
	{
		// 3725 gives 1:02:05, and 75 gives 1:15.
		if (seconds >= 3600) return string.Format("{0}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
		return string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
	}

	/// <summary>Calls the method a reaction names with the item: FPI's, or "Type.Method" on that component above the item (or on any page).</summary>
	public static void React(UIItem item, string reaction)
	{
		if (string.IsNullOrEmpty(reaction)) return;
		object target = FPI.inst;
		// Without a dot, the method is FPI.inst's; with one, the type named before the last dot is
		// searched for from the item upward, then on any component under the root, inactive ones
		// included.
		int dot = reaction.LastIndexOf('.');
		if (dot >= 0)
		{
			Type type = typeof(UI).Assembly.GetType(reaction.Substring(0, dot));
			target = null;
			for (Transform t = item.transform; t && target == null; t = t.parent)
				target = t.GetComponent(type);
			target = target ?? Array.Find(root.GetComponentsInChildren<Component>(true), type.IsInstanceOfType);
			reaction = reaction.Substring(dot + 1);
		}
		// Public and private instance methods both match; overloads under one name make GetMethod
		// throw.
		MethodInfo method = target.GetType().GetMethod(reaction, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		ParameterInfo[] ps = method.GetParameters();
		object[] args = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			args[i] = i == 0 && ps[i].ParameterType.IsInstanceOfType(item) ? item : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
		method.Invoke(target, args);
	}
}

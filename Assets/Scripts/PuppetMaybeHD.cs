/*
 * In HD mode, swaps a prefab for its "_HD" variant from PABM when it is available, falling back to
 * the normal pool path; with HD mode off, calls go straight to Puppet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class PuppetMaybeHD  {
	public static bool HDMode = false;

	public static void preload(string poolPath){
		if(!HDMode){
			Puppet.preload(poolPath);
		} else {
			var go = GetHDVersion(poolPath);
			if( go != null){
				Puppet.preload(go);
			} else {
				Puppet.preload(poolPath);
			}
		}

	}

	public static void preload(string name, int number, bool forcePreload = false){
		if(!HDMode){
			Puppet.preload(name, number, forcePreload);
		} else {
			var go = GetHDVersion(name);
			if( go != null){
				Puppet.preload(go, number, forcePreload);
			} else {
				Puppet.preload(name, number, forcePreload);
			}
		}
	}

	/// <summary>
	/// isHD reports whether the HD variant was used.
	/// </summary>
	public static GameObject instantiate(string poolPath, Vector3 pos, out bool isHD, Stack<GameObject> items = null){
		if(!HDMode){
			isHD = false;
			return Puppet.instantiate(poolPath, pos, items);
		} else {
			var go = GetHDVersion(poolPath);
			if( go != null){
				var obj = Puppet.instantiate(go, pos, items);
				isHD = true;
				return obj;
			} else {
				isHD = false;
				return Puppet.instantiate(poolPath, pos, items);
			}
		}
	}

	public static GameObject instantiate(string poolPath, Vector3 pos, Stack<GameObject> items = null){
		if(!HDMode){
			return Puppet.instantiate(poolPath, pos, items);
		} else {
			var go = GetHDVersion(poolPath);
			if( go != null){
				return Puppet.instantiate(go, pos, items);
			} else {
				return Puppet.instantiate(poolPath, pos, items);
			}
		}
	}


	/// <summary>
	/// "Backgrounds/Environment12" becomes "Environment12_HD"; with no slash, LastIndexOf gives -1
	/// and the whole string is kept. GetAsset may only start a download and return null, so the
	/// first call usually falls back to the standard version.
	/// </summary>
	static GameObject GetHDVersion(string poolPath){
		var nameOfObject = poolPath.Substring(poolPath.LastIndexOf('/') + 1) + "_HD";

		return PABM.GetAsset(nameOfObject);
	}

	/// <summary>
	/// Does not check HDMode itself, but GetAsset returns null when HDMode is off, so
	/// Resources.Load is used then.
	/// </summary>
	public static GameObject Load(string name){
		var go = GetHDVersion(name);
		if(go != null)
			return go;
		else
			return Resources.Load(name) as GameObject;
	}
}

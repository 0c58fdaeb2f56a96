// Stand-in for the Unity engine's Resources: no asset files exist, so Load hands out blank placeholder assets named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();

		/// <summary>
		/// The host's part, as for scenes: no prefab files exist, so the host says what a prefab
		/// named so holds (its children and their scripts); the builder fills the placeholder asset.
		/// </summary>
		public static void RegisterPrefab(string name, Action<GameObject> build)
		{
			s_Prefabs[name] = build;
		}

		/// <summary>A child of a prefab asset, for a prefab builder; it wakes when the prefab is instantiated.</summary>
		public static GameObject AddPrefabChild(GameObject prefab, string name)
		{
			GameObject child = new GameObject(name, true);
			child.transform.parent = prefab.transform;
			return child;
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? TypeFromPath(path);
			string key = type.FullName + ":" + path;
			Object asset;
			if (s_Loaded.TryGetValue(key, out asset) && !asset.m_Destroyed)
				return asset;
			asset = MakeAsset(path, type);
			if (!ReferenceEquals(asset, null))
				s_Loaded[key] = asset;
			return asset;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Done = true;
			return op;
		}

		internal static void Clear()
		{
			s_Loaded.Clear();
		}

		// An untyped load guesses the kind of asset from the path's folders.
		static Type TypeFromPath(string path)
		{
			string p = path.ToLowerInvariant();
			if (p.Contains("sound") || p.Contains("bgm"))
				return typeof(AudioClip);
			if (p.Contains("texture"))
				return typeof(Texture2D);
			return typeof(GameObject);
		}

		static Object MakeAsset(string path, Type type)
		{
			string name = path;
			int slash = name.LastIndexOf('/');
			if (slash >= 0)
				name = name.Substring(slash + 1);
			Object asset;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				GameObject go = new GameObject(name, true);
				Type script = Engine.FindComponentType(name);
				if (script != null)
					Engine.AddComponent(go, script);
				Action<GameObject> build;
				if (s_Prefabs.TryGetValue(name, out build))
					build(go);
				asset = go;
			}
			else if (type == typeof(Texture2D) || type == typeof(Texture))
				asset = new Texture2D(64, 64);
			else if (type == typeof(AudioClip))
				asset = new AudioClip();
			else if (type == typeof(Material))
				asset = new Material((Shader)null);
			else if (typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
				asset = (Object)Activator.CreateInstance(type);
			else
				return null;
			asset.name = name;
			return asset;
		}
	}
}

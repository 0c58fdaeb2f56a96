// Does Unity's part for the prefabs: no prefab files exist, so what a prefab holds (its children
// and their scripts, found by the names the scripts look up) is registered here. Prefabs not
// registered stay the engine's blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
	// Each group of jobs registers its prefabs in its own file.
	static partial void RegisterMenuPrefabs();
	static partial void RegisterShopPrefabs();
	static partial void RegisterSocialPrefabs();
	static partial void RegisterBattlePrefabs();
	static partial void RegisterRoomPrefabs();
	static partial void RegisterAdventurePrefabs();

	public static void RegisterAll()
	{
		RegisterMenuPrefabs();
		RegisterShopPrefabs();
		RegisterSocialPrefabs();
		RegisterBattlePrefabs();
		RegisterRoomPrefabs();
		RegisterAdventurePrefabs();
		Resources.RegisterPrefab("HFaceBookLoginPrefab", prefab => Child(prefab, "HFBLoginBtn", typeof(HFBLoginBtn), typeof(BoxCollider)));
		Resources.RegisterPrefab("HGSLoginInfoPrefab", prefab =>
		{
			Child(prefab, "GSverLogingInfoLabel", typeof(UILabel));
			Child(prefab, "LoadingAnimation");
			Child(Child(prefab, "HGServerLoginBtn", typeof(HGServerLoginBtn), typeof(BoxCollider)), "Background", typeof(UISlicedSprite));
		});
		Resources.RegisterPrefab("HGSSubscribePrefab", prefab =>
		{
			GameObject hero = Child(prefab, "SelectHeroOffset", typeof(HSelectHeroCtrl));
			Child(hero, "HSC_DolfImg", typeof(UISlicedSprite));
			Child(hero, "HSC_NareImg", typeof(UISlicedSprite));
			Child(prefab, "SelectImg");
			UILabel name = Child(prefab, "NameLabel", typeof(UILabel)).GetComponent<UILabel>();
			Child(prefab, "HNareBtnIn4", typeof(HNareBtnIn4), typeof(BoxCollider)).GetComponent<HNareBtnIn4>().NameLabel = name;
			Child(prefab, "HDolfBtnIn4", typeof(HDolfBtnIn4), typeof(BoxCollider)).GetComponent<HDolfBtnIn4>().NameLabel = name;
			GameObject input = Child(prefab, "InputNickName", typeof(UIInput));
			input.GetComponent<UIInput>().label = Child(input, "Label", typeof(UILabel)).GetComponent<UILabel>();
			Child(prefab, "HCompletBtnIn4", typeof(HCompletBtnIn4), typeof(BoxCollider));
		});
	}

	/// <summary>A child of the prefab with a label, and the other scripts given.</summary>
	public static UILabel Label(GameObject parent, string name, params Type[] more)
	{
		GameObject child = Child(parent, name, typeof(UILabel));
		foreach (Type script in more)
			child.AddComponent(script);
		return child.GetComponent<UILabel>();
	}

	/// <summary>A child of the prefab with a sprite, and the other scripts given.</summary>
	public static UISprite Sprite(GameObject parent, string name, params Type[] more)
	{
		GameObject child = Child(parent, name, typeof(UISprite));
		foreach (Type script in more)
			child.AddComponent(script);
		return child.GetComponent<UISprite>();
	}

	/// <summary>Each label or sprite field of the script that is still empty gets a child named after the field.</summary>
	public static void Widgets(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.GetValue(script) == null && (field.FieldType == typeof(UILabel) || field.FieldType == typeof(UISprite)))
				field.SetValue(script, field.FieldType == typeof(UILabel) ? (object)Label(script.gameObject, field.Name) : Sprite(script.gameObject, field.Name));
	}

	/// <summary>A child of the prefab carrying the given scripts.</summary>
	public static GameObject Child(GameObject parent, string name, params Type[] scripts)
	{
		GameObject child = Resources.AddPrefabChild(parent, name);
		foreach (Type script in scripts)
			child.AddComponent(script);
		return child;
	}
}

// Does Unity's part for the prefabs: no prefab files exist, so what a prefab holds (its children
// and their scripts, found by the names the scripts look up) is registered here. Prefabs not
// registered stay the engine's blank placeholders.
using System;
using UnityEngine;

public static class Prefabs
{
	public static void RegisterAll()
	{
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
			UILabel name = (UILabel)Child(prefab, "NameLabel", typeof(UILabel)).GetComponent<UILabel>();
			((HNareBtnIn4)Child(prefab, "HNareBtnIn4", typeof(HNareBtnIn4), typeof(BoxCollider)).GetComponent<HNareBtnIn4>()).NameLabel = name;
			((HDolfBtnIn4)Child(prefab, "HDolfBtnIn4", typeof(HDolfBtnIn4), typeof(BoxCollider)).GetComponent<HDolfBtnIn4>()).NameLabel = name;
			Child(Child(prefab, "InputNickName", typeof(UIInput)), "Label", typeof(UILabel));
			Child(prefab, "HCompletBtnIn4", typeof(HCompletBtnIn4), typeof(BoxCollider));
		});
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

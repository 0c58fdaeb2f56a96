using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes and removes every screen, popup and the loading spinner. A prefab is loaded from the
/// Resources folder of its load set, cloned under a parent object and kept by its object name, so
/// it can be removed by that name (prefab or clone name + "(Clone)") or as an object.
/// </summary>
public class HPrefabMng : MonoBehaviour
{
	// The message popup (0_Common): its OK button closes it three levels above it, as
	// HCommon_Exit3Btn does, and its cancel button two levels above it, as JGameExitCancelBtn
	// does, so they sit at PopupGroup/BtnGroup/OkBtn and PopupGroup/CancelBtn.
	const string sMessagePopupName		= "HMsgPopup";
	const string sMessagePopupParent	= "PopupOffset_IV";
	// The loading spinner (0_Common), at the depth ServerRPCMng also gives it.
	const string sLoadingPrefabName		= "HLoadingPrefab";
	const float fLoadingPrefabZ			= -50.0f;

	List<GameObject> PrefabList = new List<GameObject>();		// what this manager made, oldest first
	GameObject MessagePopupGam;
	GameObject LoadingGam;

	static HPrefabMng m_Instance;
	public static HPrefabMng I
	{
		get
		{
			if (null == m_Instance)
				m_Instance = FindObjectOfType(typeof(HPrefabMng)) as HPrefabMng;
			return m_Instance;
		}
	}

	// Resources folder of each load set; E_CURRENTSCENE is the scene now loaded.
	string GetResourcePath(E_H_RESOURCELOAD eLoad)
	{
		switch (eLoad)
		{
		case E_H_RESOURCELOAD.E_COMMON:					return "0_Common/1_Prefabs/";
		case E_H_RESOURCELOAD.E_FACEBOOKLOGINSCENE:		return "1_FacebookLogin/1_Prefabs/";
		case E_H_RESOURCELOAD.E_LOBBYSCENE:				return "3_Lobby/1_Prefabs/";
		case E_H_RESOURCELOAD.E_LOADINGSCENE:			return "4_Loading/1_Prefabs/";
		case E_H_RESOURCELOAD.E_GAMESCENE:				return "5_Game/1_Prefabs/";
		case E_H_RESOURCELOAD.E_RESULTSCENE:			return "6_Result/1_Prefabs/";
		case E_H_RESOURCELOAD.E_ADVENTUREREADYSCENE:	return "7_Adventure/1_Prefabs/";
		case E_H_RESOURCELOAD.E_ADVENTURESCENE:			return "8_DAdvScene/1_Prefabs/";
		case E_H_RESOURCELOAD.E_ROOMSCENE:				return "9_Room/1_Prefabs/";
		case E_H_RESOURCELOAD.E_GAMEROOMSCNEE:			return "10_GameRoom/1_Prefabs/";
		// E_LOGINSCENE: the code never names the game-server login scene, so it is the current one.
		default:										return Application.loadedLevelName + "/1_Prefabs/";
		}
	}

	/// <summary>
	/// Clones the prefab under the object named sParentName at depth fZ. sCloneName, when given,
	/// names the clone sCloneName + "(Clone)"; sAnimationName, when given, is played on the clone's
	/// Animation. Returns null when there is no such parent.
	/// </summary>
	public GameObject CreatePrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName, float fZ = 0f, string sCloneName = "", string sAnimationName = "")
	{
		return CreatePrefab(GameObject.Find(sParentName), eLoad, sPrefabName, fZ, sCloneName, sAnimationName);
	}

	public GameObject CreatePrefab(GameObject Parent, E_H_RESOURCELOAD eLoad, string sPrefabName, float fZ, string sCloneName, string sAnimationName = "")
	{
		GameObject Prefab = LoadPrefab(Parent, eLoad, sPrefabName, sCloneName, sAnimationName);
		if (Prefab == null)
			return null;

		// The prefab's own x and y stay; the depth is the caller's.
		Vector3 Pos = Prefab.transform.localPosition;
		Pos.z = fZ;
		Prefab.transform.localPosition = Pos;
		return Prefab;
	}

	public GameObject CreatePrefab(string sParentName, E_H_RESOURCELOAD eLoad, string sPrefabName, Vector3 Pos, Vector3 Scale, string sCloneName, string sAnimationName = "")
	{
		GameObject Prefab = LoadPrefab(GameObject.Find(sParentName), eLoad, sPrefabName, sCloneName, sAnimationName);
		if (Prefab == null)
			return null;

		Prefab.transform.localPosition = Pos;
		Prefab.transform.localScale = Scale;
		return Prefab;
	}

	// Loads the prefab and clones it under Parent with the prefab's own place and size.
	GameObject LoadPrefab(GameObject Parent, E_H_RESOURCELOAD eLoad, string sPrefabName, string sCloneName, string sAnimationName)
	{
		if (Parent == null)
		{
			Debug.Log("Parent not found for " + sPrefabName + " [CreatePrefab/HPrefabMng.cs]");
			return null;
		}

		GameObject Original = (GameObject)Resources.Load(GetResourcePath(eLoad) + sPrefabName, typeof(GameObject));
		GameObject Prefab = (GameObject)Instantiate(Original);
		Prefab.transform.parent = Parent.transform;
		Prefab.transform.localPosition = Original.transform.localPosition;
		Prefab.transform.localScale = Original.transform.localScale;

		if (!string.IsNullOrEmpty(sCloneName))
			Prefab.name = sCloneName + "(Clone)";

		if (!string.IsNullOrEmpty(sAnimationName) && Prefab.animation != null)
			Prefab.animation.Play(sAnimationName);

		PrefabList.RemoveAll(Gam => Gam == null);
		PrefabList.Add(Prefab);
		return Prefab;
	}

	/// <summary>
	/// Destroys the newest prefab made here that has this object name; other names do nothing. A
	/// name given with the prefab's Resources sub-path ("UI/...(Clone)") is its object name after it.
	/// </summary>
	public void DestroyPrefab(string sName)
	{
		sName = sName.Substring(sName.LastIndexOf('/') + 1);
		for (int i = PrefabList.Count - 1; i >= 0; i--)
		{
			if (PrefabList[i] != null && PrefabList[i].name == sName)
			{
				DestroyPrefab(PrefabList[i]);
				return;
			}
		}
	}

	public void DestroyPrefab(GameObject Prefab)
	{
		PrefabList.Remove(Prefab);
		Destroy(Prefab);
	}

	/// <summary>
	/// Destroys everything made here; each scene manager calls it before its scene makes its own.
	/// </summary>
	public void DestroyPrefabs()
	{
		foreach (GameObject Prefab in PrefabList)
		{
			if (Prefab != null)
				Destroy(Prefab);
		}
		PrefabList.Clear();
		MessagePopupGam = null;
		LoadingGam = null;
	}

	/// <summary>
	/// The message popup with one button: sBtnName is the script put on it (none when empty), the
	/// OK button or, for E_CANCEL, the cancel button (empty: it closes the popup). Lines are indices
	/// in the message text list (-1: no line).
	/// </summary>
	public GameObject CreateMessagePopupPrefab(string sBtnName, Vector3 Pos, int nLine1, int nLine2, bool bOption = false, E_H_POPUPWINDOWTYPE eType = E_H_POPUPWINDOWTYPE.E_OK)
	{
		if (eType == E_H_POPUPWINDOWTYPE.E_CANCEL)
			return CreateMessagePopupPrefab(Pos, nLine1, nLine2, bOption, eType, string.Empty, sBtnName);
		return CreateMessagePopupPrefab(Pos, nLine1, nLine2, bOption, eType, sBtnName, string.Empty);
	}

	/// <summary>
	/// The message popup with the scripts of its OK and cancel buttons (a cancel button with none
	/// named closes the popup, as HMsgPopupCancel2Btn does); E_OK shows only the OK button, E_CANCEL
	/// only the cancel button. bOption is true only for the no-ticket popup and nothing in the code
	/// shows what it changes, so it changes nothing here.
	/// </summary>
	public GameObject CreateMessagePopupPrefab(Vector3 Pos, int nLine1, int nLine2, bool bOption, E_H_POPUPWINDOWTYPE eType, string sOkBtnName, string sCancelBtnName = "")
	{
		GameObject Popup = CreatePrefab(sMessagePopupParent, E_H_RESOURCELOAD.E_COMMON, sMessagePopupName, Pos, Vector3.one, string.Empty);
		if (Popup == null)
			return null;

		// The prefab's parts are looked up by name. Resources here gives a blank object, so a part
		// it lacks is made: PopupGroup with its Animation (ExitBtn stops it), the two line labels
		// and the buttons that carry the named scripts.
		Transform Group = GetPart(Popup.transform, "PopupGroup");
		if (Group.GetComponent<Animation>() == null)
			Group.gameObject.AddComponent<Animation>();

		GetLabel(Group, "Line1Label").text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, nLine1);
		GetLabel(Group, "Line2Label").text = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, nLine2);

		Transform BtnGroup = GetPart(Group, "BtnGroup");
		if (eType != E_H_POPUPWINDOWTYPE.E_CANCEL)
			AddBtnScript(GetPart(BtnGroup, "OkBtn"), sOkBtnName);
		if (eType != E_H_POPUPWINDOWTYPE.E_OK)
			AddBtnScript(GetPart(Group, "CancelBtn"), string.IsNullOrEmpty(sCancelBtnName) ? "HMsgPopupCancel2Btn" : sCancelBtnName);

		MessagePopupGam = Popup;
		return Popup;
	}

	public void DestroyMessagePopupPrefab()
	{
		if (MessagePopupGam != null)
			DestroyPrefab(MessagePopupGam);
		MessagePopupGam = null;
	}

	Transform GetPart(Transform Parent, string sName)
	{
		Transform Part = Parent.FindChild(sName);
		if (Part == null)
		{
			Part = new GameObject(sName).transform;
			Part.parent = Parent;
		}
		return Part;
	}

	UILabel GetLabel(Transform Parent, string sName)
	{
		Transform Part = GetPart(Parent, sName);
		UILabel Label = Part.GetComponent<UILabel>();
		if (Label == null)
			Label = Part.gameObject.AddComponent<UILabel>();
		return Label;
	}

	// The button's behaviour is the script of that name.
	void AddBtnScript(Transform Btn, string sScriptName)
	{
		if (string.IsNullOrEmpty(sScriptName))
			return;

		System.Type ScriptType = System.Type.GetType(sScriptName);
		if (ScriptType == null)
		{
			Debug.Log("No script " + sScriptName + " [CreateMessagePopupPrefab/HPrefabMng.cs]");
			return;
		}
		Btn.gameObject.AddComponent(ScriptType);
	}

	/// <summary>
	/// Shows the loading spinner under sParentName, one at a time. bManualFrame: the caller steps
	/// its frames with UpdateFrame (the scene loader) instead of the spinner itself. Every caller
	/// passes true as bOption and nothing shows what false would change, so it changes nothing.
	/// </summary>
	public HLoadingSpriteCtrl CreateLoadingPrefab(bool bManualFrame, bool bOption, string sParentName)
	{
		if (LoadingGam == null)
		{
			LoadingGam = CreatePrefab(sParentName, E_H_RESOURCELOAD.E_COMMON, sLoadingPrefabName, fLoadingPrefabZ, string.Empty, string.Empty);
			if (LoadingGam == null)
				return null;

			// The scene loader steps the spinner, so it needs the control even where Resources
			// gives a blank object.
			HLoadingSpriteCtrl NewCtrl = LoadingGam.GetComponentInChildren<HLoadingSpriteCtrl>();
			if (NewCtrl == null)
				NewCtrl = LoadingGam.AddComponent<HLoadingSpriteCtrl>();
			NewCtrl.bManualFrame = bManualFrame;
		}
		return LoadingGam.GetComponentInChildren<HLoadingSpriteCtrl>();
	}

	public void DestroyLoadingPrefab()
	{
		if (LoadingGam != null)
			DestroyPrefab(LoadingGam);
		LoadingGam = null;
	}
}

// Does Unity's part for the adventure's round (8_DAdvScene): its managers, the UI root's scale and camera with the main
// camera that looks at it, the monster's place, and the clip events of the monster's death and of the result's popups,
// which the host calls in the clips' order as it does for the battle's scenes (see the top of Scenes.Battle.cs).
using System.Collections;
using UnityEngine;

public static partial class Scenes
{
	static void AdventureScene()
	{
		Manager<DObjectCtrlMng>();
		DAdvSceneMng manager = Manager<DAdvSceneMng>();
		manager.m_sCountDownScale = new[] { Vector3.one, Vector3.one, Vector3.one, Vector3.one };
		// NGUI's UI root and camera; the main camera (60 degrees high) stands where a pixel of the screen is one of the UI,
		// as through NGUI's camera, within the 12 units that the drags' rays reach.
		UIRoot();
		GameObject.Find("Main Camera").transform.position = new Vector3(0f, 0f, -1f / Mathf.Tan(30f * Mathf.Deg2Rad));
		// The monster stands where the blocks' missiles fly (DPangMissile: 85, 450 from the blocks' parent).
		GameObject.Find("3_EnermyCharOffset").transform.localPosition = new Vector3(-65f, 450f, 0f);
		manager.StartCoroutine(MonsterDeaths());
		// JResultPopup: the score, the play time and the kills, then the treasure boxes, the missions or the button.
		manager.StartCoroutine(ClipOnShow("JResultPopup(Clone)", 0.3f, "AdvSceneResult", 0, 0.3f, "AdvSceneResult", 1,
			0.3f, "AdvSceneResult", 2, 0.3f, "AdvSceneResult", 3));
		manager.StartCoroutine(TreasureBoxes());
		// DRankChangePopup: the player and the friend passed, then the player's walk past them.
		manager.StartCoroutine(ClipOnShow("DRankChangePopup(Clone)", 0.3f, "AdvSceneResult", 5, 0.3f, "AdvSceneResult", 6));
	}

	/// <summary>
	/// Each monster, once its Start has given it HP and the missiles have taken it all, plays DMonsterDie; the clip ends by
	/// MonsterDieEvent (a treasure box may drop, the next monster comes).
	/// </summary>
	static IEnumerator MonsterDeaths()
	{
		while (true)
		{
			DMonsterMng monster;
			while ((monster = (DMonsterMng)Object.FindObjectOfType(typeof(DMonsterMng))) == null || monster.nHp <= 0)
				yield return null;
			while (monster != null && monster.nHp > 0)
				yield return null;
			yield return new WaitForSeconds(1f);
			if (monster != null)
				monster.SendMessage("MonsterDieEvent");
			while (monster != null)
				yield return null;
		}
	}

	/// <summary>When an object of that name shows, its clip's events follow (ClipEvents).</summary>
	static IEnumerator ClipOnShow(string name, params object[] events)
	{
		GameObject shown;
		while ((shown = GameObject.Find(name)) == null)
			yield return null;
		yield return ClipEvents(shown.transform, events);
	}

	/// <summary>
	/// JItemGetPopup opens a treasure box at each pass of its clip (CreateGetItemPrefab), the box's reward ending its own clip
	/// by going to its slot in the result (MyDestroy); the pass after the last box plays DScaleDown, whose end shows the
	/// button (CreateOKBtn).
	/// </summary>
	static IEnumerator TreasureBoxes()
	{
		GameObject shown;
		while ((shown = GameObject.Find("JItemGetPopup(Clone)")) == null)
			yield return null;
		DItemAnimationEvent clip = shown.GetComponent<DItemAnimationEvent>();
		for (int box = 0; box <= DAdvSceneMng.I.TreasureBoxCount; box++)
		{
			yield return new WaitForSeconds(0.5f);
			clip.SendMessage("CreateGetItemPrefab");
			yield return new WaitForSeconds(0.5f);
			if (box < DAdvSceneMng.I.TreasureBoxCount)
				clip.ItemParent.Find(box + "(Clone)").SendMessage("MyDestroy");
		}
		clip.SendMessage("CreateOKBtn");
	}
}

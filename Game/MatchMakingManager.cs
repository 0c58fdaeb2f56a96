/*
 * Places the local player's character, and offline one AI opponent, at random points from the
 * scene's SpawnUnitPos list, and sets each ability to base attributes plus addition attributes.
 * Offline, Start spawns both at once. Online, the master client draws a distinct spawn index for
 * every Photon player and sends each by ServerRPCMng, and every client marks itself loaded. Update
 * waits until every player's nGameLoading property is 1, then network-instantiates the local
 * character at its stored spawn index and disables itself.
 */
using UnityEngine;
using System.Collections.Generic;		// PlayerList를 선언하기 위 함.
using GameCommon;

public class MatchMakingManager : MonoBehaviour {
	#region 변수
	public GameObject		CreateAIObj;			// AI 프리팹을 담는다.
	public GameObject		CreateMeObj;			// 내 캐릭터 프리팹을 담는다.
	public bool				MatchMakeCheck;			// 매치메이킹 체크함
	public float			CreateAITime = 5f;		// AI 생성할 시간 체크

	private float			CreateAICheckTime;
	/// <summary>
	/// Spawn index of the local player offline; CreateAIPrefab reads it to keep the AI apart.
	/// </summary>
	private int				BattleRndArea;			// 전투중인 인덱스 넘버
	#endregion

	#region 코어 함수
	// Use this for initialization
	void Start () {
		if (!ServerFunction.I.UseNetwork) {
			BattleRndArea			=	0;
			// CreateMePrefab must run first so that BattleRndArea holds the player's index when
			// the AI's index is drawn.
			CreateMePrefab();
			CreateAIPrefab();
		}
		// 서버일때
		if (ServerFunction.I.UseNetwork) {
			if (ServerFunction.I.GetMasterControl() == false) {
				Mng.I.MeUserInfo.SetGameLoading((byte)1);
			}

			// 마스터 일때
			else if (ServerFunction.I.GetMasterControl() == true) {
				// Draws one index per player, sorts them, and retries with a cleared list while
				// any two match: three players on five points drawing 4, 1, 4 sort to 1, 4, 4 and
				// retry. There must be at least as many spawn points as players, or no draw can
				// pass. Players receive the sorted indices in playerList order.
				SpawnPos[] sp = GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos;
				List<int> num = new List<int>();
				bool Dul = true;
				int Rnd = 0;
				while(Dul){
					Dul = false;
					for (int i=0;i<PhotonNetwork.playerList.Length;i++){
						Rnd = Random.Range(0, sp.Length);
						num.Add(Rnd);
					}
					num.Sort();
					for (int i=0;i<num.Count-1;i++){
						if (num[i] == num[i+1]){
							Dul = true;
							break;
						}
					}
					if (Dul == true){
						num.Clear();
					}
					else{
						int index = 0;
						foreach(PhotonPlayer p in PhotonNetwork.playerList){
							ServerRPCMng.I.SetSpawnAreaRPC(p, num[index]);
							index++;
						}
					}
				}
				Mng.I.MeUserInfo.SetGameLoading((byte)1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ServerFunction.I.UseNetwork) {
			int MaxPeople = PhotonNetwork.playerList.Length;
			int LoadPeople = 0;
			foreach (PhotonPlayer p in PhotonNetwork.playerList) {
				// The property is unboxed as int, so every player must have it set. The count can
				// equal the player total only on the last iteration, once all have loaded.
				if ((int) p.customProperties["nGameLoading"] == 1) {
					LoadPeople++;
				}
				if (LoadPeople == MaxPeople) {
					CreateMeUserBattlePrefab();
					enabled = false;
				}
			}
		}
	}
	#endregion

	#region 버튼 관련 함수
	#endregion

	#region 일반 함수
	// 내 프리팹 생성한다
	void CreateMePrefab() {
		int Index 		=	Mng.I.MeUserInfo.UserTable.character;
		string temp 	=	"5_Game/1_Prefabs/Chars/Char_" + Index;
		GameObject Char	=	null;
		Char 			= (GameObject)Resources.Load(temp, typeof(GameObject));

		float x			=	0;
		float y			=	0;
		float z			=	-1;

		SpawnPos[] sp	=	GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos;
			// Position is a random x between the area's StartX and EndX, at its StartY, with z
			// fixed at -1.
			BattleRndArea	=	Random.Range(0, sp.Length);
			float rndX		=	Random.Range(sp[BattleRndArea].StartX, sp[BattleRndArea].EndX);
			x				=	rndX;
			y				=	sp[BattleRndArea].StartY;
			CreateMeObj 	=	Instantiate(Char, new Vector3 (x, y, z), Quaternion.identity) as GameObject;
			FindMyObject.I.SetObejct(CreateMeObj);							// 생성한 오브젝트를 찾는 클래스에
		CreateMeObj.GetComponent<UserInfo>().eWho		=	E_WHO.E_ME;		// 누구인지 지정해 준다.
		CreateMeObj.GetComponent<UserInfo>().sNickName	=	Mng.I.MeUserInfo.UserTable.nick;
		CreateMeObj.name		=	CreateMeObj.GetComponent<UserInfo>().sNickName;
		CreateMeObj.GetComponent<UserInfo>().nCharNum = Mng.I.MeUserInfo.UserTable.character;
		Mng.I.MeUserInfo.nCharNum = Mng.I.MeUserInfo.UserTable.character;
		// Integer division drops the last two digits, so character 1234 looks up entry 1200 of
		// CharacterDic.
		short CharNum = (short) (Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		PAttributes Attr	=	Mng.I.MeUserInfo.UserTable.CharacterDic[CharNum].attributes;
		PAttributes AddAttr	=	Mng.I.MeUserInfo.UserTable.CharacterDic[CharNum].addition_attributes;
		CreateMeObj.GetComponent<UserInfo>().SetAbilityAttack(Attr.attack + AddAttr.attack);		
		CreateMeObj.GetComponent<UserInfo>().SetAbilityDefence(Attr.defence + AddAttr.defence);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityRange(Attr.range + AddAttr.range);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityStamina(Attr.stamina + AddAttr.stamina);
		CreateMeObj.GetComponent<UserInfo>().SetAbilitySpeed(Attr.speed + AddAttr.speed);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityJump(Attr.jump + AddAttr.jump);
		CreateMeObj.GetComponent<UserInfo>().eTeamColor	=	E_TEAMCOLOR.E_BLUE;
	}

	// AI 프리팹을 생성 한다.
	void CreateAIPrefab() {
		int Index 		=	Mng.I.MeUserInfo.UserTable.Ai.character;
		string temp 	=	"5_Game/1_Prefabs/CharsAI/CharAI_" + Index;
		GameObject Char = null;
		Char = (GameObject)Resources.Load(temp, typeof(GameObject));

		float x			=	0;
		float y			=	0;
		float z			=	-1;
		
		SpawnPos[] sp	=	GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos;

		// Redraws until the AI's index differs from the player's by at least 2; with the player at
		// 3 the AI may use 0, 1, 5 or higher. Such an index must exist, or the loop does not end.
		int RndArea = Random.Range(0, sp.Length);
		int RandCheck = Mathf.Abs(BattleRndArea - RndArea);
		while(RandCheck < 2) {
			RndArea = Random.Range(0, sp.Length);
			RandCheck = Mathf.Abs(BattleRndArea - RndArea);
		}
		float rndX = Random.Range(sp[RndArea].StartX, sp[RndArea].EndX);
		x				=	rndX;
		y				=	sp[RndArea].StartY;
		
		CreateAIObj 	=	Instantiate(Char, new Vector3 (x, y, z), Quaternion.identity) as GameObject;
		CreateAIObj.GetComponent<UserInfo>().eWho		=	E_WHO.E_AI;		// 누구인지 지정해 준다.
		CreateAIObj.GetComponent<UserInfo>().sNickName	=	Mng.I.MeUserInfo.UserTable.Ai.nick;
		CreateAIObj.GetComponent<UserInfo>().nLevel 	= 	Mng.I.MeUserInfo.UserTable.Ai.level;
		CreateAIObj.GetComponent<UserInfo>().nCharNum	= 	Mng.I.MeUserInfo.UserTable.Ai.character;
		CreateAIObj.name 		= 	CreateAIObj.GetComponent<UserInfo>().sNickName + "_AI";
		PAttributes Attr 		=	Mng.I.MeUserInfo.UserTable.Ai.attributes;
		PAttributes AddAttr 	=	Mng.I.MeUserInfo.UserTable.Ai.addition_attributes;
		CreateAIObj.GetComponent<UserInfo>().SetAbilityAttack(Attr.attack + AddAttr.attack);		
		CreateAIObj.GetComponent<UserInfo>().SetAbilityDefence(Attr.defence + AddAttr.defence);
		CreateAIObj.GetComponent<UserInfo>().SetAbilityRange(Attr.range + AddAttr.range);
		CreateAIObj.GetComponent<UserInfo>().SetAbilityStamina(Attr.stamina + AddAttr.stamina);
		CreateAIObj.GetComponent<UserInfo>().SetAbilitySpeed(Attr.speed + AddAttr.speed);
		CreateAIObj.GetComponent<UserInfo>().SetAbilityJump(Attr.jump + AddAttr.jump);
		CreateAIObj.GetComponent<UserInfo>().eTeamColor	=	E_TEAMCOLOR.E_RED;

		CAIPlayerManager.I.AddAIPlayer(CreateAIObj);

		// AI를 생성했으므로 이 스크립트는 꺼버린다.
		GetComponent<MatchMakingManager>().enabled = false;
	}

	void CreateMeUserBattlePrefab() {
		int Index 		=	Mng.I.MeUserInfo.UserTable.character;
		string temp 	=	"5_Game/1_Prefabs/Chars/Char_" + Index;

		float x			=	0;
		float y			=	0;
		float z			=	-1;
		
		SpawnPos[] sp	=	GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos;
		int Rnd			=	0;

		// The spawn index is not drawn here; it is read from the local user info.
		Rnd = Mng.I.MeUserInfo.GetSpawnIndex();
		Mng.I.MeUserInfo.SetSpawnIndex(Rnd);
		float rndX		=	Random.Range(sp[Rnd].StartX, sp[Rnd].EndX);
		x				=	rndX;
		y				=	sp[Rnd].StartY;
		
		// PhotonNetwork.Instantiate loads the prefab by path from Resources and creates the
		// character for every client, in group 0.
		CreateMeObj 	=	PhotonNetwork.Instantiate(temp, new Vector3 (x, y, z), Quaternion.identity, 0);
		FindMyObject.I.SetObejct(CreateMeObj);							// 생성한 오브젝트를 찾는 클래스에
		// Unlike the offline path, the team comes from the room info and the values are set
		// through setters.
		CreateMeObj.GetComponent<UserInfo>().cRoomInfo.SetOneTeam(Mng.I.MeUserInfo.cRoomInfo.GetOneTeam());
		CreateMeObj.GetComponent<UserInfo>().SetWho(E_WHO.E_ME);
		CreateMeObj.GetComponent<UserInfo>().SetNickName(Mng.I.MeUserInfo.UserTable.nick);		// 내 닉네임
		CreateMeObj.name		=	CreateMeObj.GetComponent<UserInfo>().sNickName;
		CreateMeObj.GetComponent<UserInfo>().SetCharNum(Mng.I.MeUserInfo.UserTable.character);	// 내 캐릭터 번호
		short CharNum = (short) (Mng.I.MeUserInfo.UserTable.character / 100 * 100);
		PAttributes Attr		=	Mng.I.MeUserInfo.UserTable.CharacterDic[CharNum].attributes;
		PAttributes AddAttr		=	Mng.I.MeUserInfo.UserTable.CharacterDic[CharNum].addition_attributes;
		CreateMeObj.GetComponent<UserInfo>().SetAbilityAttack(Attr.attack + AddAttr.attack);		
		CreateMeObj.GetComponent<UserInfo>().SetAbilityDefence(Attr.defence + AddAttr.defence);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityRange(Attr.range + AddAttr.range);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityStamina(Attr.stamina + AddAttr.stamina);
		CreateMeObj.GetComponent<UserInfo>().SetAbilitySpeed(Attr.speed + AddAttr.speed);
		CreateMeObj.GetComponent<UserInfo>().SetAbilityJump(Attr.jump + AddAttr.jump);
	}
	#endregion
}

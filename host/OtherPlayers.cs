// Plays the other players' clients for the program's steps. The Photon stand-in runs this client
// only, so what another player's client sends (its room, its joining, its seat and ready buttons,
// its networked objects, its turns) is sent for it here as its scripts send it, and the RPCs that
// reach it get what its scripts do with them. When one of them is the room's master, its client
// also does the master's part of the match (Clients).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class OtherPlayers
{
	/// <summary>Runs a step of another player's; false when it can't be done.</summary>
	public static bool Step(string verb, string value)
	{
		string[] args = value.Split(',');
		PhotonNetwork.OtherClientRPC = Received;
		if (GameObject.Find("OtherClients") == null)
			UnityEngine.Object.DontDestroyOnLoad(new GameObject("OtherClients").AddComponent<Clients>().gameObject);
		PhotonPlayer player = Player(args[0]);
		switch (verb)
		{
			// NAME has made a room on the create screen (HULC_ConfirmBtn: the lowest free number,
			// map 0, one team) for MAX players, IN of them in it (NAME, NAME2, ...), in play if "started";
			// its players copy this player's account values, so not before they are uploaded (9_Room).
			case "room":
				if (PhotonNetwork.player.customProperties.Count == 0)
					return false;
				int number = 1;
				while (Array.Exists(PhotonNetwork.GetRoomList(), listed => listed.name == number.ToString()))
					number++;
				Room room = PhotonNetwork.OtherPlayerCreatesRoom(number.ToString(), true, args.Length < 4, int.Parse(args[1]),
					new Hashtable { { "MapNum", 0 }, { "OneTeam", 0 }, { "TurnTime", 0 } });
				for (int i = 0; i < int.Parse(args[2]); i++)
				{
					string name = i == 0 ? args[0] : args[0] + (i + 1);
					PhotonNetwork.OtherPlayerJoins(name, Properties(name, i, i == 0), room);
				}
				return true;
			// NAME joins the room that this client is in; in 10_GameRoom its JCreatePhotonView makes
			// its networked object. It has no seat until the master or NAME gives it one.
			case "join":
				if (PhotonNetwork.room == null || GameObject.Find("3_JPhotonViewMng") == null)
					return false;
				player = PhotonNetwork.OtherPlayerJoins(value, Properties(value, -1, false));
				PhotonNetwork.OtherPlayerInstantiates(player, "9_Room/1_Prefabs/JPhotonObj", Vector3.zero, Quaternion.identity);
				return true;
			// NAME clicks seat N (JPlayerBtn), which a seat that a player holds refuses.
			case "seat":
				PhotonPlayer holder = Array.Find(PhotonNetwork.playerList, p => (int)p.customProperties["MiniRoomPos"] == int.Parse(args[1]));
				if (holder != null)
					Debug.Log("host: seat " + args[1] + " is " + holder.name + "'s");
				if (player == null || holder != null)
					return false;
				player.SetCustomProperties(Seat(new Hashtable(), int.Parse(args[1])));
				return true;
			// NAME clicks its ready button (JRoomStartBtn).
			case "ready":
				if (player == null)
					return false;
				player.SetCustomProperties(new Hashtable { { "eStartReadyBtnState", (int)E_STARTREADY.E_CLICKREADY } });
				return true;
			// NAME, the master, clicks its start button (JRoomStartBtn): once every other player is
			// ready, the room closes and all go to the loading (its start call to the game server,
			// whose answer only its client reads, is left out).
			case "start":
				if (player != PhotonNetwork.masterClient || View(player) == null || Array.Exists(PhotonNetwork.playerList,
					p => p != player && (int)p.customProperties["eStartReadyBtnState"] != (int)E_STARTREADY.E_CLICKREADY))
					return false;
				PhotonNetwork.room.open = false;
				Send(player, null, "ChangeScene", 3);
				return true;
			case "turn":
				return player != null && Turn(player, args);
		}
		return false;
	}

	/// <summary>
	/// Runs frames until the turn is NAME's and its time runs. With ANGLE,POWER its client fires
	/// (CMotionAim's shot: 0 degrees is straight up, more turns it to the left) and passes the turn
	/// once the missile has burst (NextTurn); without, it sends the time left, none, and passes the
	/// turn when the time is over (PrintTime). Its RPCs go by its networked object.
	/// </summary>
	static bool Turn(PhotonPlayer player, string[] args)
	{
		GameObject character = null;
		if (!Engine.RunUntil(() => TurnManager.I != null && TurnManager.I.GetUpdateTurn() && PhotonTimer.turntime < PhotonTimer.gameturnseconds
			&& (character = TurnManager.I.GetNowTurn()) != null && character.name == player.name))
			return false;
		PhotonView view = View(player);
		if (view == null)
			return false;
		Console.WriteLine("host: " + player.name + "'s turn in phase " + TurnManager.I.PhaseCnt + "; life: "
			+ string.Join(", ", TurnManager.I.GetAllTeamPlayer().ConvertAll(each => each.name + " " + each.GetComponentInChildren<CMotionMng>().cCharRoot.nLife)));
		if (args.Length < 3)
		{
			if (!Engine.RunUntil(() => PhotonTimer.turntime > PhotonTimer.gameturnseconds))
				return false;
			view.OtherPlayerRPC(player, "SetTurnTime", 0f);
		}
		else
		{
			float angle = Number(args[1]);
			CMotionMng motion = character.GetComponentInChildren<CMotionMng>();
			string missile = player.name + "_Missile" + motion.MissileCnt;
			view.OtherPlayerRPC(player, "CreateMissile", character.transform.position, Number(args[2]), angle, angle > 0f, false, false, 0,
				motion.MissileCnt++, false, motion.Ability_Attack);
			// Its missile bursts on its client where the copy here stops: the burst's place goes to
			// the others (CMissileBoom), and its explosion ends its turn (NextTurn).
			CMissileMng shell = null;
			if (!Engine.RunUntil(() => GameObject.Find(missile) != null && (shell = GameObject.Find(missile).GetComponent<CMissileMng>()).pnCheckStates != null
				&& shell.pnCheckStates[2] == 1))
				return false;
			shell.SetCircle(shell.cCollData.GetHoleData(shell.BoomShape), shell.transform.position);
			view.OtherPlayerRPC(player, "MapBoomPos", missile, shell.transform.position, shell.nBoomPosX, shell.nBoomPosY);
			if (!Engine.RunUntil(() => GameObject.Find(missile) == null && Array.TrueForAll((NextTurn[])UnityEngine.Object.FindObjectsOfType(typeof(NextTurn)), next => next.ShotGame != character)))
				return false;
		}
		view.OtherPlayerRPC(player, "ChangeDealyTurn");
		return true;
	}

	/// <summary>What the player's client does with the RPCs that reach it (ServerRPCMng, MatchMakingManager).</summary>
	static void Received(PhotonPlayer player, string method, object[] args)
	{
		switch (method)
		{
			// The seat that the master moves it to.
			case "SetMiniRoomPos":
				player.SetCustomProperties(Seat(new Hashtable(), (int)args[0]));
				break;
			// The match begins: not ready (the master: waiting to start), not loaded, no spawn area.
			case "ChangeScene":
				if ((int)args[0] == 3)
					player.SetCustomProperties(new Hashtable { { "eStartReadyBtnState", (int)(player == PhotonNetwork.masterClient ? E_STARTREADY.E_NOSTART
						: E_STARTREADY.E_NOREADY) }, { "nGameLoading", 0 }, { "nGameStartLoading", 0 }, { "nSpawnIndex", -1 } });
				break;
			// Its spawn area, from the master in 5_Game: it has loaded, and makes its character there.
			case "SetSpawnArea":
				SpawnPos area = GameObject.Find("SpawnUnitPos").GetComponent<SpawnUnitPos>().SpawnPos[(int)args[0]];
				player.SetCustomProperties(new Hashtable { { "nSpawnIndex", args[0] }, { "nGameLoading", 1 } });
				PhotonNetwork.OtherPlayerInstantiates(player, "5_Game/1_Prefabs/Chars/Char_" + player.customProperties["nCharNum"],
					new Vector3(UnityEngine.Random.Range(area.StartX, area.EndX), area.StartY, -1f), Quaternion.identity);
				break;
			// The turns begin (InitTurn): its character, made in its spawn area, has fallen to the
			// ground there, and its fall (CMotionFall) has reached the others.
			case "InitTurn":
				CMotionMng fallen = GameObject.Find(player.name).GetComponentInChildren<CMotionMng>();
				View(player).OtherPlayerRPC(player, "CharState", fallen.transform.parent.position, (int)E_KEY.E_KEY_FALL, (int)E_KEY.E_KEY_FALL, (int)fallen.eCharDir);
				break;
			// A shot or meteor of this client's bursts there: its copy on that client bursts there too
			// (CMapBoomPos), and its blast (CMissileBoom, CMeteorMissileBoom) hurts that client's own
			// living character by the shot's Damage, which it tells everyone (Hit, MeteorHit). This
			// client's shot is still here: it is destroyed at the end of the frame it burst in.
			case "MapBoomPos":
				GameObject shot = GameObject.Find((string)args[0]), own = GameObject.Find(player.name);
				CMissileMng shell = shot == null ? null : shot.GetComponent<CMissileMng>();
				CMeteorMissileMng meteor = shot == null ? null : shot.GetComponent<CMeteorMissileMng>();
				if (own == null || !own.GetComponentInChildren<CMotionMng>().bLive || !(shell != null ? shell.MissileBoom : meteor != null && meteor.MissileBoom))
					break;
				Vector3 feet = own.transform.position - new Vector3(0f, own.transform.FindChild("MotionState").GetComponent<BoxCollider>().center.y, 0f);
				int damage = shell != null ? shell.Damage((Vector3)args[1], feet, shell.fDamageRadius) : meteor.Damage((Vector3)args[1], feet, meteor.fDamageRadius);
				if (damage > 0 && shell != null)
					View(player).OtherPlayerRPC(player, "Hit", shell.CriticalCheck(player.name, damage), shell.ShotGame.name, player.name);
				else if (damage > 0)
					View(player).OtherPlayerRPC(player, "MeteorHit", damage, null, player.name);
				break;
		}
	}

	/// <summary>
	/// An RPC that the sender's client sends by its networked object to one player, or to All when
	/// none is given: this client runs it, and the other players' clients (the sender's too) get it.
	/// </summary>
	static void Send(PhotonPlayer sender, PhotonPlayer to, string method, params object[] args)
	{
		foreach (PhotonPlayer p in PhotonNetwork.playerList)
		{
			if (to != null && to != p)
				continue;
			if (p == PhotonNetwork.player)
				View(sender).OtherPlayerRPC(sender, method, args);
			else
				Received(p, method, args);
		}
	}

	/// <summary>
	/// The other players' clients as frames run. The players of this client's room get their
	/// networked objects once it is in the room (each one's JCreatePhotonView). When the master is
	/// another player's client, that client does the master's part of the match, deciding from what
	/// this client shows as its scripts would, and sends what they send: the spawn areas
	/// (MatchMakingManager), the turns' start, each turn's wind and clock, sudden death, the dead out
	/// of the turns, the winning team and the game over (TurnManager, GameStart), the MVP (GameOver),
	/// each round of sudden death's meteors (SuddenDeathApply, CMeteorMissileCreate) and where they
	/// burst (CMeteorMissileBoom), and after the result's reply the room to the result
	/// (ServerFunction, ChangeScene).
	/// </summary>
	class Clients : MonoBehaviour
	{
		SpawnUnitPos spawned;
		GameObject turn;
		int phase;
		HashSet<UnityEngine.Object> done = new HashSet<UnityEngine.Object>();

		void Update()
		{
			foreach (PhotonPlayer p in PhotonNetwork.playerList)
				if (p != PhotonNetwork.player && View(p) == null && GameObject.Find("3_JPhotonViewMng") != null)
					PhotonNetwork.OtherPlayerInstantiates(p, "9_Room/1_Prefabs/JPhotonObj", Vector3.zero, Quaternion.identity);
			PhotonPlayer master = PhotonNetwork.masterClient;
			SpawnUnitPos spawn = (SpawnUnitPos)FindObjectOfType(typeof(SpawnUnitPos));
			TurnManager turns = TurnManager.I;
			if (master == PhotonNetwork.player || master == null || View(master) == null || spawn == null || turns == null)
				return;
			// Its battle has loaded: a spawn area for each player, no two alike, the smallest first
			// in the players' order.
			if (spawn != spawned)
			{
				spawned = spawn;
				List<int> areas = new List<int>();
				while (areas.Count < PhotonNetwork.playerList.Length)
				{
					int area = UnityEngine.Random.Range(0, spawn.SpawnPos.Length);
					if (!areas.Contains(area))
						areas.Add(area);
				}
				areas.Sort();
				for (int i = 0; i < areas.Count; i++)
					Send(master, PhotonNetwork.playerList[i], "SetSpawnArea", areas[i]);
			}
			// Every character is in: the turns begin.
			if (turns.PhaseCnt == 0 && FindObjectsOfType(typeof(CMotionMng)).Length == PhotonNetwork.playerList.Length)
			{
				Send(master, null, "InitTurn");
				Send(master, null, "GameStart");
			}
			if (turns.GetNowTurn() == null || turns.WinTeam == E_TEAMCOLOR.E_BLUE || turns.WinTeam == E_TEAMCOLOR.E_RED)
				return;
			// A turn has begun: sudden death with its phase, the turn's wind and its clock.
			if (turns.GetUpdateTurn() && (turns.GetNowTurn() != turn || turns.PhaseCnt != phase))
			{
				if (turns.PhaseCnt != phase && turns.PhaseCnt == turns.SuddenDeathPhase)
					Send(master, null, "GameSuddenDeath");
				Send(master, null, "Wind", UnityEngine.Random.Range(-JWindMng.I.MaxStep, JWindMng.I.MaxStep + 1));
				Send(master, null, "TurnTime");
				turn = turns.GetNowTurn();
				phase = turns.PhaseCnt;
			}
			// A round of sudden death: a meteor from each launcher; where one stops, it bursts.
			foreach (SuddenDeathApply round in FindObjectsOfType(typeof(SuddenDeathApply)))
				if (done.Add(round) && GameObject.Find("Director").GetComponent<SuddenDeathMng>().SuddenDeath)
					foreach (CMeteorMissileCreate from in FindObjectsOfType(typeof(CMeteorMissileCreate)))
						Send(master, null, "CreateMeteorMissile", new Vector3(UnityEngine.Random.Range(from.StartPos.x, from.EndPos.x), UnityEngine.Random.Range(from.StartPos.y, from.EndPos.y), 0f),
							UnityEngine.Random.Range(from.MinPower, from.MaxPower), UnityEngine.Random.Range(from.StartAngle, from.EndAngle));
			foreach (CMeteorMissileMng meteor in FindObjectsOfType(typeof(CMeteorMissileMng)))
				if (meteor.ShotGame != null && meteor.ShotGame.name == master.name && meteor.pnCheckStates != null && meteor.pnCheckStates[2] == 1 && done.Add(meteor))
				{
					meteor.SetCircle(meteor.cCollData.GetHoleData(meteor.BoomShape), meteor.transform.position);
					Send(master, null, "MapBoomPos", meteor.name, meteor.transform.position, meteor.nBoomPosX, meteor.nBoomPosY);
				}
			// The dead leave the turns; when a team has no one left, the other has won.
			foreach (GameObject dead in turns.AllTeamPlayer.FindAll(p => !p.GetComponentInChildren<CMotionMng>().bLive))
				Send(master, null, "DeleteTurn", dead.name);
			if (turns.GetRedTeamPlayer().Count > 0 && turns.GetBlueTeamPlayer().Count > 0)
				return;
			Send(master, null, "WinTeam", (int)(turns.GetRedTeamPlayer().Count == 0 ? E_TEAMCOLOR.E_BLUE : E_TEAMCOLOR.E_RED));
			Send(master, null, "GameOver");
			CMotionMng mvp = null;
			foreach (CMotionMng each in FindObjectsOfType(typeof(CMotionMng)))
				if (mvp == null || each.TotalDamage > mvp.TotalDamage)
					mvp = each;
			Send(master, null, "SetMvpPlayer", (int)mvp.UInfo.nCharNum, mvp.UInfo.nLevel, mvp.UInfo.sNickName, mvp.UInfo.nRank);
		}

		/// <summary>The result's reply has come (the master's comes alike): the room opens again, and all go to the result.</summary>
		void OnUserBattleGameResultSuccess()
		{
			PhotonPlayer master = PhotonNetwork.masterClient;
			if (master == PhotonNetwork.player || master == null || View(master) == null)
				return;
			PhotonNetwork.room.open = true;
			Send(master, null, "ChangeScene", 2);
		}
	}

	/// <summary>Its client's networked object (JPhotonObj, with ServerRPCMng), by which its RPCs go.</summary>
	static PhotonView View(PhotonPlayer player)
	{
		foreach (ServerRPCMng rpc in UnityEngine.Object.FindObjectsOfType(typeof(ServerRPCMng)))
			if (rpc.photonView.viewID / 1000 == player.ID)
				return rpc.photonView;
		return null;
	}

	/// <summary>
	/// The properties that the player's client sets (Mng.SetMePlayerInfoInHashTable): the keys and
	/// account values of this client's, with the player's name, seat, team, master and ready state.
	/// </summary>
	static Hashtable Properties(string name, int seat, bool master)
	{
		Hashtable properties = new Hashtable(PhotonNetwork.player.customProperties);
		properties["sNickName"] = name;
		properties["nMaster"] = master ? 1 : 0;
		properties["eStartReadyBtnState"] = (int)(master ? E_STARTREADY.E_NOSTART : E_STARTREADY.E_NOREADY);
		properties["nGameLoading"] = 0;
		return Seat(properties, seat);
	}

	/// <summary>A seat and its team, even seats blue, as JPlayerBtn and SetMiniRoomPos set them.</summary>
	static Hashtable Seat(Hashtable properties, int seat)
	{
		properties["MiniRoomPos"] = seat;
		properties["eTeamColor"] = (int)(seat % 2 == 0 ? E_TEAMCOLOR.E_BLUE : E_TEAMCOLOR.E_RED);
		return properties;
	}

	static PhotonPlayer Player(string name)
	{
		return Array.Find(PhotonNetwork.playerList, p => p.name == name);
	}

	static float Number(string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}
}

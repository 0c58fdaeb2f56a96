using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The end of an AI battle: the game over sends the match's result to the game server, and the
	/// reply takes the game to the result scene, whose labels show what the reply granted.
	/// </summary>
	public class ResultTests
	{
		[Fact]
		public void WonBattleSendsItsResultAndTheResultShowsTheExpAndCoinsGranted()
		{
			EndBattle("result-won", E_TEAMCOLOR.E_BLUE);

			GameServer.Account account = World.Server.FindByFbId("result-won");
			Assert.Equal(1, account.BattleWin);
			Assert.Equal(200, account.Current.Exp);
			Assert.Equal("+200", Label<DBottomRight_AddExp>().text);
			Assert.Equal("0", Label<DCoinLabel>().text);
			Assert.Equal("10", Label<JRankPoint>().text);
		}

		[Fact]
		public void LostBattleIsSentAsALossAndTheResultShowsItsPoints()
		{
			EndBattle("result-lost", E_TEAMCOLOR.E_RED);

			GameServer.Account account = World.Server.FindByFbId("result-lost");
			Assert.Equal(0, account.BattleWin);
			Assert.Equal(1, account.BattleLose);
			Assert.Equal("3", Label<JRankPoint>().text);
		}

		/// <summary>
		/// From the lobby into an AI battle, as it stands at its end: my character (blue) has dealt
		/// 200 damage, the AI's (red) 100. The team named wins, and the game over runs as the turn
		/// manager calls it; the test goes on in the result scene.
		/// </summary>
		static void EndBattle(string fbid, E_TEAMCOLOR winner)
		{
			World.ToLobby(fbid);
			Mng.I.MeUserInfo.GameMode = E_J_GAMEMODE.E_J_GAMEMODE_BATTLE;
			Application.LoadLevel("5_Game");
			Engine.Frame();
			GameObject director = new GameObject("Director");
			director.AddComponent<FindMyObject>();
			director.AddComponent<TurnManager>().enabled = false;
			FindMyObject.I.SetObejct(Character("Me", E_TEAMCOLOR.E_BLUE, 200));
			Character("AI", E_TEAMCOLOR.E_RED, 100);

			ServerFunction.I.WinTeam((int)winner);
			ServerFunction.I.GameOver();

			World.Until("6_Result");
		}

		static GameObject Character(string name, E_TEAMCOLOR team, int damage)
		{
			GameObject root = new GameObject(name);
			root.AddComponent<UserInfo>().eTeamColor = team;
			GameObject motion = new GameObject("MotionState");
			motion.transform.parent = root.transform;
			CMotionMng cMng = motion.AddComponent<CMotionMng>();
			cMng.enabled = false;
			cMng.TotalDamage = damage;
			return root;
		}

		/// <summary>A label of the result screen as its prefab holds it, after its first frame.</summary>
		static UILabel Label<T>() where T : MonoBehaviour
		{
			GameObject go = new GameObject(typeof(T).Name);
			UILabel label = go.AddComponent<UILabel>();
			go.AddComponent<T>();
			Engine.Frame();
			return label;
		}
	}
}

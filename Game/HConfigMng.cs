using UnityEngine;
using System;
using System.Collections.Generic;


public class HConfigMng : MonoBehaviour
{
		#region 다국어 텍스트 리스트
		/// <summary>
		/// Maps a text kind to one of the lists below, registered by InitMultiLanguage. Looking up
		/// a kind that was never registered throws KeyNotFoundException in GetMultiLanguageText
		/// rather than returning empty text.
		/// </summary>
		public Dictionary<E_H_MULTILANGUAGE_KIND, List<string>> MultiLanguageList;
		/// <summary>
		/// Each list is indexed by position, so the order of the Add calls in InitMultiLanguage is
		/// the contract callers depend on.
		/// </summary>
		public List<string> CharacterTextList;               //캐릭터 이름
		public List<string> CharacterSupportInfoList;		 //캐릭터 정보
		public List<string> CharacterStoryTextList;         //캐릭터 스토리
		public List<string> AttackItemTextList;             //공격아이템 이름
		public List<string> DefenseItemTextList;            //방어아이템 이름
		public List<string> SpecialItemTextList;            //특수아이템 이름
		public List<string> MapTextList;					   //맵
		public List<string> MessageTextList;                 //각종 메세지
		public List<string> EtcTextList;                        //기타.				
		public List<string> CharacterSpaceTextList;         //기타.							
		public List<string> RankTextList;
		public List<string> RankStoryList;
		#endregion
	
		/// <summary>
		/// Screen size is read once in Awake and not refreshed later (Update is empty), so a later
		/// rotation or resize is not reflected here.
		/// </summary>
		public int nScreenWidth;
		public int nScreenHeight;


		public LanguageState languageState = LanguageState.ENG;                     //언어 상태

		#region 디바이스 해상도 
		/// <summary>
		/// The default holds only until Awake, which overwrites it with the detected ratio.
		/// </summary>
		public AspectRatio Ratio = AspectRatio.Aspect16by10;	                    //기본 비율


		/// <summary>
		/// Stays zero until SetRadtio runs in Awake; anything reading it earlier gets (0,0,0).
		/// </summary>
		public Vector3 RatioScaleVec = Vector3.zero;                                //일반 맨위에 리스트용
		/// <summary>
		/// Filled by DSetRatio in Awake from its own table of values.
		/// </summary>
		public Vector3 DRatioScaleVec = Vector3.zero; 
		//리스트 작은 아이콘용


		#endregion

		public int nFrameRate = 30;
		/// <summary>
		/// This flag and nFrameRate are pushed to Application only in Awake, so changing them later
		/// has no effect unless they are applied again.
		/// </summary>
		public bool bRunInBackground = true;

		#region -인스턴스-//
		private static HConfigMng m_Instance = null;

		/// <summary>
		/// Callers must handle null, which is returned with a log when no active HConfigMng exists
		/// in the loaded scenes.
		/// </summary>
		public static HConfigMng I
		{
				get
				{
						if (null == m_Instance)
						{
								// A scene search, used only until m_Instance is set; after that
								// the cached reference is returned.
								m_Instance = FindObjectOfType(typeof(HConfigMng)) as HConfigMng;

								if (null == m_Instance)
								{
										Debug.Log("Fail to get Manager Instance [HConfigMng.cs]");
										return null;
								}
						}
						return m_Instance;
				}
		}
		#endregion//-----------------------

		#region///////////////프레임 관련 (MonoBehavior)///////////////////////

		/// <summary>
		/// Runs before any Start, so other scripts can read the tables from their own Start through
		/// I.
		/// </summary>
		void Awake()
		{
				// The first instance to wake becomes the singleton; a later copy (for example,
				// from reloading the scene that holds it) is destroyed.
				if (m_Instance == null)
				{
						m_Instance = this;
				}
				else
				{
						// Destroy takes effect at the end of the frame and does not stop this
						// method, so the duplicate still runs the rest of Awake, including the
						// Screen and Application settings, before it goes away.
						GameObject.Destroy(gameObject);
				}

				// The lists must exist before InitMultiLanguage, which only calls Add on them.
				MultiLanguageList = new Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>();      //다국어 리스트
				CharacterTextList = new List<string>();                                           //캐릭터 이름
				CharacterStoryTextList = new List<string>();                                      //캐릭터 스토리
				AttackItemTextList = new List<string>();                                          //공격아이템 이름
				DefenseItemTextList = new List<string>();                                         //방어아이템 이름
				SpecialItemTextList = new List<string>();                                         //특수아이템 이름
				MapTextList = new List<string>();
				MessageTextList = new List<string>();                                             //각종 메세지
				EtcTextList = new List<string>();	                                              //기타
				CharacterSpaceTextList = new List<string>();											//기타.		
				RankTextList = new List<string>();
				RankStoryList = new List<string>();
				CharacterSupportInfoList = new List<string>();

				// The detected ratio is stored for other code to read; SetRadtio and DSetRatio
				// query AspectRatios again instead of reading this field.
				Ratio = AspectRatios.GetAspectRatio();
				SetRadtio();

				DSetRatio();
				// Keeps the device screen from dimming or locking while the game is open.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				Application.runInBackground = bRunInBackground;
				Application.targetFrameRate = nFrameRate;

				// Taken after the ratio setup, from Screen's current size in pixels.
				nScreenWidth = Screen.width;
				nScreenHeight = Screen.height;

				
				//하드 코딩 리스트 입력
				InitMultiLanguage();

				// Keeps the object across scene loads, so the tables are built only once and stay
				// reachable through I.
				DontDestroyOnLoad(this);
		}


		void Update()
		{
		}
		#endregion

		//하드 코드.
		
		#region 리스트 하드코드 입력기.
		void InitMultiLanguage()
		{
				// Position is the lookup key: GetMultiLanguageText(E_CHARACTER, 0) returns "Narae"
				// and index 4 returns "Alucard". Inserting or reordering shifts every later index.
				CharacterTextList.Add("Narae");
				CharacterTextList.Add("Dolf");
				CharacterTextList.Add("Selen");
				CharacterTextList.Add("Jenny");
				CharacterTextList.Add("Alucard");
				// Dictionary.Add throws ArgumentException on a repeated key, so InitMultiLanguage
				// can run only once on a given instance.
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_CHARACTER, CharacterTextList);

		
				// Fifteen entries, indices 0 to 14, all under E_CHARACTERSTROY.
				CharacterStoryTextList.Add("Nine tailed fox who want to be a human");                  //캐릭터 스토리
				CharacterStoryTextList.Add("Orb of Nine tailed fox");
				CharacterStoryTextList.Add("Give the spirit of circle");
				CharacterStoryTextList.Add("Self seeking Werewolf");
				CharacterStoryTextList.Add("Bone");
				CharacterStoryTextList.Add("Mysterious explosive bone");
				CharacterStoryTextList.Add("Succubus that craves pleasure");
				CharacterStoryTextList.Add("Raven");
				CharacterStoryTextList.Add("Two Ravens that fly crossly");
				CharacterStoryTextList.Add("Pirate who looking for hidden treasures");
				CharacterStoryTextList.Add("Bomb");
				CharacterStoryTextList.Add("Special debris bomb");
				CharacterStoryTextList.Add("The next leader of the Vampire family");
				CharacterStoryTextList.Add("Golden bat");
				CharacterStoryTextList.Add("Three bats fly to spread");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_CHARACTERSTROY, CharacterStoryTextList);



				// Sixty-eight entries, indices 0 to 67. Identical text sits at more than one index
				// (0 and 4, and 47 and 48), and each is a separate slot, so deleting one shifts
				// every index after it.
				MessageTextList.Add("Checking the login");
				MessageTextList.Add("Failed to connect network.");
				MessageTextList.Add("Checking the logout / log off. Please, reconnecting after a while");
				MessageTextList.Add("Setting options.");
				MessageTextList.Add("Checking the login");
				MessageTextList.Add("Click the login button.");
				MessageTextList.Add("Loading my info.");
				MessageTextList.Add("Failed login..");
				MessageTextList.Add("Would you like to distribute your ability?");
				MessageTextList.Add("The status that was decided cannot be changed.");
				MessageTextList.Add("Option was changed. Please ready to start the game");
				MessageTextList.Add("Cannot connect to server");
				MessageTextList.Add("Replay the game?");
				MessageTextList.Add("If you quit to play the game, you can't get any compensation");
				MessageTextList.Add("Do you want to buy it?");
				MessageTextList.Add("Not enough your Gem");
				MessageTextList.Add("Do you want to buy the Gem?");
				MessageTextList.Add("Would you like to expelled him?");
				MessageTextList.Add("Cannot join the game which is playing");
				MessageTextList.Add("There is no space in your inventory");
				MessageTextList.Add("Lack of ticket");
				MessageTextList.Add("Congratulation");
				MessageTextList.Add("You was promoted in rank.");
				MessageTextList.Add("Cannot find your friend.");
				MessageTextList.Add("Searching the game that match your selection");
				MessageTextList.Add("Search complete. Start the game");
				MessageTextList.Add("Server is jammed.");
				MessageTextList.Add("Try it again after a while");
				MessageTextList.Add("Trying to Log on the game server");
				MessageTextList.Add("Access to the surver");
				MessageTextList.Add("Log out! Try it again after a while");
				MessageTextList.Add("Bring the list of friends");
				MessageTextList.Add("It is already connected");
				MessageTextList.Add("Type your nick name");
				MessageTextList.Add("Type 3~6 letters in English with number");
				MessageTextList.Add("Choose your character");
				MessageTextList.Add("Connection to a server");
				MessageTextList.Add("Connection failed because of access error");
				MessageTextList.Add("Try it again after a while!");
				MessageTextList.Add("Failed to identify");
				MessageTextList.Add("Try it");
				MessageTextList.Add("Do you want to try it again?");
				MessageTextList.Add("Lack of capital(money).");
				MessageTextList.Add("Buying success.");
				MessageTextList.Add("Selling success.");
				MessageTextList.Add("Lack of Enchant materials.");
				MessageTextList.Add("Cannot Enchant anymore.");
				MessageTextList.Add("Update is required.");
				MessageTextList.Add("Update is required.");
				MessageTextList.Add("Do you want to quit the game?");
				MessageTextList.Add("Ticket was sent.");
				MessageTextList.Add("Disappear the whole information.");
				MessageTextList.Add("Do you want to withdraw?");
				MessageTextList.Add("Connect the game at the other device");
				MessageTextList.Add("Disconnect the server");
				MessageTextList.Add("There is no space in Inventory");
				MessageTextList.Add("Failed to start the game");
				MessageTextList.Add("The room is full");
				MessageTextList.Add("You can't enter the room which is playing");
				MessageTextList.Add("Entered is incorrect");
				MessageTextList.Add("Try it again.");
				MessageTextList.Add("succeeded to invite your friend");
				MessageTextList.Add("Failed to invite your friends");
				MessageTextList.Add("Server maintenance");
				MessageTextList.Add("Please check our Facebook");
				MessageTextList.Add("Entered nickname is not valid");
				MessageTextList.Add("Payment is failed");
				MessageTextList.Add("You cancel the palyment");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_MESSAGE, MessageTextList);

				

				// Seven entries; "Random" is the last one, index 6, and
				// GetMultiLanguageText(E_MAP, 7) returns an empty string.
				MapTextList.Add("Forgotten Cave");
				MapTextList.Add("Sky temple");
				MapTextList.Add("Pirate base");
				MapTextList.Add("Silent forest");
				MapTextList.Add("Wind cliff");
				MapTextList.Add("Black Swan");
				MapTextList.Add("Random");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_MAP, MapTextList);

				
				
				// Ninety-five entries, indices 0 to 94, with this as index 0. Several strings
				// repeat at different indices ("Price :", "Default", "Coin"), and each index is
				// kept apart from the others.
				EtcTextList.Add("ATK :");	                    //캐릭터 선택창 아이템 정보
				EtcTextList.Add("DEF :");	                    //캐릭터 선택창 아이템 정보
				EtcTextList.Add("RNG :");	                    //캐릭터 선택창 아이템 정보
				EtcTextList.Add("STA :");	//캐릭터 선택창 아이템 정보
				EtcTextList.Add("My Rank information");             //마이 랭크.
				EtcTextList.Add("Initialization");	                 //초기화 
				EtcTextList.Add("My ranking");
				EtcTextList.Add("Choose your friend to help you");   //안내문구.
				// The embedded \n makes the label show this text on two lines.
				EtcTextList.Add("Enhanced has been\ncompleted");														 
				EtcTextList.Add("Price :");										 			 
				EtcTextList.Add("Victory");                                                    
				EtcTextList.Add("The remaining HP");                                            
				EtcTextList.Add("Attack bonus");
				EtcTextList.Add("Total Scroe");
				EtcTextList.Add("You are died.");
				EtcTextList.Add("Coin");                                                     
				EtcTextList.Add("My\nRecord");
				EtcTextList.Add("Killed");                                                   
				EtcTextList.Add("Total damage\ndealt");
				EtcTextList.Add("Choose your character");                                        
				EtcTextList.Add("Type your nickname");                                     
				EtcTextList.Add("Type 3~8 letters in English with number");                          
				EtcTextList.Add("Choose the basic character");  
				EtcTextList.Add("Clear");                                             
				EtcTextList.Add("Resurrection");                                              
				EtcTextList.Add("Show your friends who are playing the game");
				EtcTextList.Add("Loading...");
				EtcTextList.Add("Type your friend name who you want to find");
				EtcTextList.Add("Do you want to invite your friend");
				EtcTextList.Add("Team");          
				EtcTextList.Add("Solo");                                                
				EtcTextList.Add("Playing");     
				EtcTextList.Add("Waiting");       
				EtcTextList.Add("Public");        
				EtcTextList.Add("Private");       
				EtcTextList.Add("Cannot see the secret room");
				EtcTextList.Add("Invite your friends by touching");
				EtcTextList.Add("It is saved up to 50 during 7days");           
				EtcTextList.Add("Level");                                                    
				EtcTextList.Add("Sell it");                                                    
				EtcTextList.Add("Price :");                                                    
				EtcTextList.Add("Default");                                                    
				EtcTextList.Add("In use");                                                     
				EtcTextList.Add("Default");                               
				EtcTextList.Add("The ranking didn't change.");
				EtcTextList.Add("The ranking was changed!");
				EtcTextList.Add("The ranking be demoted!");
				EtcTextList.Add("Do you want to buy it?");
				EtcTextList.Add("Level up!");
				EtcTextList.Add("Time which is until the next available match");
				EtcTextList.Add("Compensation according to attendance will be bigger");
				EtcTextList.Add("Working");
				EtcTextList.Add("Enchant the item");
				EtcTextList.Add("Stuff");
				EtcTextList.Add("Number of ");
				EtcTextList.Add("Enchant the equipment.");        
				EtcTextList.Add("It is renewed every Monday.");        
				EtcTextList.Add("Get the compensation in your mailbox.");
				EtcTextList.Add("My score in Shooting Festa");
				EtcTextList.Add("Post");        
				EtcTextList.Add("Ranking point");        
				EtcTextList.Add("BGM");
				EtcTextList.Add("Effect Sound");
				EtcTextList.Add("Notification");
				EtcTextList.Add("ID Number");
				EtcTextList.Add("Results of last Week");
				EtcTextList.Add("My Record");
				EtcTextList.Add("Days");
				EtcTextList.Add("Hour");
				EtcTextList.Add("Min");
				EtcTextList.Add("Sec");
				EtcTextList.Add("left.");
				EtcTextList.Add("Inventory");
				EtcTextList.Add("Character");
				EtcTextList.Add("High Score");
				EtcTextList.Add("Play Time");
				EtcTextList.Add("Enemy");
				EtcTextList.Add("When you start the game, Fever mode start.");     
				EtcTextList.Add("Bonus 10 seconds game time.");        
				EtcTextList.Add("When the game starts, 3 star blocks be arranged."); 
				EtcTextList.Add("Increase combo time to keep.");
				EtcTextList.Add("Buy all items.");
				EtcTextList.Add("left");        
				EtcTextList.Add("Coin");        
				EtcTextList.Add("Gem");        
				EtcTextList.Add("Tip. All ranks are reset at 6 AM on Mondays.");
				EtcTextList.Add("TIp. You can get extra time when you defeat the enemy.");
				EtcTextList.Add("Tip. You may get a treasure chest when you defeat the enemy.");
				EtcTextList.Add("Tip. High combo is the best way to a get high score.");
				EtcTextList.Add("Tip. Get a high score on fever mode in a short time.");
				EtcTextList.Add("The oldest item disappear when getting items 30 more.");
				EtcTextList.Add("Would you like to withdraw the account?");
				EtcTextList.Add("His account which is withdrawn once cannot be recovered");
				// The bracketed markup is stored as plain characters, and it is the UI label
				// showing the string that decides how it looks.
				EtcTextList.Add("If you want to withdraw, enter [ff0000]Delete[-] in the blank");
				EtcTextList.Add("Enjoy playing the “Shooting Festa” which is a turn based shooting game on Android Smart phone and Tablet");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_ETC, EtcTextList);

				// Eight entries, indices 0 to 7, holding short stat labels separate from the "ATK
				// :" style labels in EtcTextList.
				CharacterSupportInfoList.Add("ATK");                                        //캐릭터 공격력
				CharacterSupportInfoList.Add("DEF");                                        //캐릭터 방어력
				CharacterSupportInfoList.Add("RNG");                                        //캐릭터 사거리
				CharacterSupportInfoList.Add("STA");                                        //캐릭터 스테미나
				CharacterSupportInfoList.Add("Speed");                                      //캐릭터 속도
				CharacterSupportInfoList.Add("Jump");                                       //캐릭터 점프
				CharacterSupportInfoList.Add("Default");                                    //캐릭터 기본이미지
				CharacterSupportInfoList.Add("Equip");                                        
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_CHARACTERSUPPORT, CharacterSupportInfoList);

				
				// Same five names as CharacterTextList, but held in a separate list object, so
				// editing one table leaves the other unchanged.
				CharacterSpaceTextList.Add("Narae");
				CharacterSpaceTextList.Add("Dolf");
				CharacterSpaceTextList.Add("Selen");
				CharacterSpaceTextList.Add("Jenny");
				CharacterSpaceTextList.Add("Alucard");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_CHARACTER_SPACE, CharacterSpaceTextList);

				//RankText//
				RankTextList.Add("Challenger");
				// Seven entries, with "Challenger", added on the line above, at index 0 and
				// "Diamond" at index 6.
				RankTextList.Add("Bronze");
				RankTextList.Add("Silver");
				RankTextList.Add("Gold");
				RankTextList.Add("Platinum");
				RankTextList.Add("Emerald");
				RankTextList.Add("Diamond");
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_RANKTEXT, RankTextList);
				//RankText//

				//RankStroy//					
				RankStoryList.Add("Challenger1");
				// Twenty-one entries, three per rank in the same rank order as RankTextList, so
				// rank r and tier t (1 to 3) sit at r*3 + t - 1. For example, Gold is rank 3 and
				// tier 2 is index 3*3 + 1 = 10, which holds "Gold2".
				RankStoryList.Add("Challenger2");
				RankStoryList.Add("Challenger3");
				RankStoryList.Add("Bronze1");
				RankStoryList.Add("Bronze2");
				RankStoryList.Add("Bronze3");
				RankStoryList.Add("Silver1");
				RankStoryList.Add("Silver2");
				RankStoryList.Add("Silver3");
				RankStoryList.Add("Gold1");
				RankStoryList.Add("Gold2");
				RankStoryList.Add("Gold3");
				RankStoryList.Add("Platinum1");
				RankStoryList.Add("Platinum2");
				RankStoryList.Add("Platinum3");
				RankStoryList.Add("Emerald1");
				RankStoryList.Add("Emerald2");
				RankStoryList.Add("Emerald3");
				RankStoryList.Add("Diamond1");
				RankStoryList.Add("Diamond2");
				RankStoryList.Add("Diamond3");
				// After this line all nine kinds used by the game are registered.
				MultiLanguageList.Add(E_H_MULTILANGUAGE_KIND.E_RANKSTROY, RankStoryList);
				//RankStroy//
		}
		#endregion

		/// <summary>
		/// Only x and y vary; z is always 1. Values: 4:3 gives (1.2, 1.4), 3:2 gives (1.3, 1.3),
		/// and every other listed ratio gives (1.4, 1.4). An AspectRatio with no case leaves the
		/// vector as it was, which is zero on the first call.
		/// </summary>
		public void SetRadtio()
		{
			Debug.Log("Current RAspectRatio : " + AspectRatios.GetAspectRatio());
				// The switch reads AspectRatios.GetAspectRatio directly, not the Ratio field, so
				// assigning Ratio by hand does not change the result.
				switch(AspectRatios.GetAspectRatio())
			
				{
						case AspectRatio.Aspect4by3:
			
							RatioScaleVec.x = 1.2f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.Aspect5by4:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.Aspect16by9:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.Aspect16by10:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.Aspect3by2:
							RatioScaleVec.x = 1.3f;
							RatioScaleVec.y = 1.3f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.AspectCustom1280x752:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.AspectCustom1024x600:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.AspectCustom800x480:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
						case AspectRatio.AspectOthers:
							RatioScaleVec.x = 1.4f;
							RatioScaleVec.y = 1.4f;
							RatioScaleVec.z = 1.0f;
						break;
				}
		
		
		}

		/// <summary>
		/// A second scale table for small list icons, built the same way as SetRadtio but with
		/// mostly larger factors. Examples: 4:3 gives (2, 1.5), 16:10 gives (1.6, 1.5), 3:2 gives
		/// (1.74, 1.49), 800x480 gives (1.55, 1.5) and 1280x752 gives (1.4, 1.4). Calling it again
		/// recomputes the vector from the current ratio.
		/// </summary>
		public void DSetRatio()
		{
				Debug.Log("Current RAspectRatio : " + AspectRatios.GetAspectRatio());
				switch (AspectRatios.GetAspectRatio())
				
				{
						case AspectRatio.Aspect4by3:
								DRatioScaleVec.x = 2f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.Aspect5by4:
								DRatioScaleVec.x = 1.5f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.Aspect16by9:
								DRatioScaleVec.x = 1.5f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.Aspect16by10:
								DRatioScaleVec.x = 1.6f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.Aspect3by2:
								DRatioScaleVec.x = 1.74f;
								DRatioScaleVec.y = 1.49f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.AspectCustom1280x752:
								DRatioScaleVec.x = 1.4f;
								DRatioScaleVec.y = 1.4f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.AspectCustom1024x600:
								DRatioScaleVec.x = 1.5f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.AspectCustom800x480:
								DRatioScaleVec.x = 1.55f;
								DRatioScaleVec.y = 1.5f;
								DRatioScaleVec.z = 1.0f;
								break;
						case AspectRatio.AspectOthers:
							DRatioScaleVec.x = 1.5f;
							DRatioScaleVec.y = 1.5f;
							DRatioScaleVec.z = 1.0f;
					    // Logs the fallback case so that devices with unlisted resolutions can be
					    // spotted in the log.
					    Debug.Log("AspectOthers");
						break;
				}

		}

		#region- 다국어처리 -//
		/// <summary>
		/// Returns the nNum-th string of the eKind table, or an empty string when the index is out
		/// of range. For example, (E_MAP, 6) gives "Random", while (E_MAP, 7) and (E_MAP, -1) both
		/// give "". An unregistered kind throws, and a call before Awake fails on the null
		/// dictionary.
		/// </summary>
		public string GetMultiLanguageText(E_H_MULTILANGUAGE_KIND eKind, int nNum)
		{
				// Negative indices are rejected first, because List indexing would throw on them.
				if (nNum <= -1)
				{
						Debug.Log("nNum is  <= -1 [GetMultiLanguageText/HConfigMng.cs]");
						return string.Empty;
				}

				// Covers every index at or past the end, not only an index equal to Count. For an
				// empty list, any index returns empty text.
				if (MultiLanguageList[eKind].Count <= nNum)
				{
						Debug.Log("Count == nNum  [GetMultiLanguageText/HConfigMng.cs]"); 
						return string.Empty;
				}

				return MultiLanguageList[eKind][nNum];
		}
		#endregion

}

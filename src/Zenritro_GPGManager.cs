/*
 * Sets up Google Play Games sign-in, then lets other code open the achievements and leaderboard
 * screens, report scores and unlock achievements through static methods. Awake stores the instance
 * in mee, which the static methods consult, and Start configures and activates the platform, signs
 * in and fills allAchievements. An achievement is unlocked by level when checkAchievementUnlock
 * finds the level in unlockAchievementsInThisLevel and reports the ID at the same index.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Zenritro_GPGManager : MonoBehaviour 
{
	private void Awake()
	{
		mee =this;
	}

	//Below Variables Required by GP games.
	public static Zenritro_GPGManager mee;
	public static string[] allAchievements = new string[10];    
	/// <summary>
	/// Level at which the achievement at the same index of allAchievements unlocks, for example
	/// element 2 set to 7 unlocks allAchievements[2] on level 7.
	/// </summary>
	public int[] unlockAchievementsInThisLevel = new int[10];

	// Use this for initialization
	void Start () 
	{

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
	            .Build();
		// InitializeInstance must precede Activate, and Activate must run before Social.Active is
		// cast to PlayGamesPlatform below, since it makes Play Games the active social platform.
		PlayGamesPlatform.InitializeInstance(config);
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = true;

		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
        
		((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("LEADERBOARD_ID");

        
		Social.localUser.Authenticate((bool success) => 
		                              {
			Debug.Log("Google Play Success="+success);
		});


		allAchievements[0] = "ACHIEVEMENT_ID_0";
		allAchievements[1] = "ACHIEVEMENT_ID_1";
		allAchievements[2] = "ACHIEVEMENT_ID_2";
		allAchievements[3] = "ACHIEVEMENT_ID_3";
		allAchievements[4] = "ACHIEVEMENT_ID_4";
		allAchievements[5] = "ACHIEVEMENT_ID_5";
		allAchievements[6] = "ACHIEVEMENT_ID_6";
		allAchievements[7] = "ACHIEVEMENT_ID_7";
		allAchievements[8] = "ACHIEVEMENT_ID_8";
		allAchievements[9] = "ACHIEVEMENT_ID_9";

	}



	//Show Achievements
	public static void showAchievements()
	{
        
        if (mee == null) {
			Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...",false,false);
		}

		if(Social.localUser.authenticated)
		{
			Debug.Log("Opening ShowAchievementsUI");
			Social.ShowAchievementsUI();
		}
		else
		{
			// When not signed in, a sign-in attempt is made first and the UI opens only if it
			// succeeds.
			Social.localUser.Authenticate((bool success) =>
		                              	{
				Debug.Log("Google Play Success="+success);
				if(success)
				{
					Debug.Log("Opening ShowAchievementsUI");
					Social.ShowAchievementsUI();
				}
			});
		}
	}

	//Show LeaderBoard
	public static void showLeaderBoard()
	{
        
        if (mee == null) {
			Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...",false,false);
		}

		if(Social.localUser.authenticated)
		{
			Debug.Log("Opening ShowLeaderboardUI");
			Social.ShowLeaderboardUI();
		}
		else
		{
			Social.localUser.Authenticate((bool success) => 
		                              	{
				Debug.Log("Google Play Success="+success);
				if(success)
				{
					Debug.Log("Opening ShowLeaderboardUI");
					Social.ShowLeaderboardUI();
				}
			});
		}
	}

	//Unlock Achievements at specificlevels
	public static void checkAchievementUnlock(int currentLevel)
	{
        
        if (mee == null || mee.unlockAchievementsInThisLevel.Length < allAchievements.Length) {
			Zenritro_Utils2018.jarToast("Achievements are not defined in unlockAchievementsInThisLevel \n or GooglePlayManager.cs not added..",false,false);
		}

		try
		{
			// IndexOf returns the first matching index, so if two entries hold the same level only
			// the earlier achievement unlocks; -1 means none unlocks here.
			int achievementIndex = System.Array.IndexOf(mee.unlockAchievementsInThisLevel,currentLevel);
			if(achievementIndex != -1)
			{
				if(Social.localUser.authenticated)
				{
					// Progress of 100 marks the achievement fully earned.
					Social.ReportProgress (allAchievements[achievementIndex],100f, (bool success) => 
				                    {
							Zenritro_Utils2018.jarToast("Acheivement Unlocked="+success+" id="+allAchievements[achievementIndex],true,false);
						});

				}
				else
				{
					Zenritro_Utils2018.jarToast("Google Play Not signed in Ach="+achievementIndex,true,false);
				}
			}
		}
		catch(System.Exception ex)
		{
			Debug.LogError("Acheivement error"+ex.Message);
		}

	}



	public static void UnLockThisAch(int achNo)
	{
		// Reports without checking sign-in; achNo must be from 0 to 9 or indexing allAchievements
		// throws.
		Social.ReportProgress (allAchievements[achNo],100f, (bool success) => 
		                       {
			Zenritro_Utils2018.jarToast("Acheivement Unlocked="+success+" id="+allAchievements[achNo],true,false);
		});
	}

	public static void submitScoreToLeaderBoard(int score)
	{
		if (Social.localUser.authenticated) {
			// Sent to the leaderboard ID set as the UI default in Start.
			Social.ReportScore (score, "LEADERBOARD_ID", (bool success) => {
				Zenritro_Utils2018.jarToast("Google Play Leader Score submitted="+score, true,false);
			});
		} else {
			Zenritro_Utils2018.jarToast("Google Play Not signed in Ach="+score,true,false);
		}

	}

	//Not so important
	public static void signOut()
	{
		((PlayGamesPlatform)Social.Active).SignOut();
		Debug.Log("Signed Out");
	}



}

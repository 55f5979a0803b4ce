/*
 * Wraps Google Play Games sign-in, leaderboard and achievement calls behind static methods that
 * any script can call without an instance. login activates the Play Games platform as Unity's
 * Social backend before authenticating, so it should run before the other methods, which go
 * through Social or PlayGamesPlatform.Instance. unlockAchievement derives at most one achievement
 * per call from saved PlayerPrefs values and reports it as complete.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GameServicesScript : MonoBehaviour {

    private static string leaderBoardID="LEADERBOARD_ID_PLACEHOLDER";

	public static void login()
    {
        // Activate makes Play Games the active Social platform; later Social calls depend on this
        // having run first.
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = false;

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (!success)
                {
                    Debug.Log("Logging in; Failed");
                    return;
                }
                Debug.Log("Logging in; true");
            });
        }
	}


    public static void submitScore(int score)
    {
        // The result callback is empty, so a failed submission is neither retried nor logged.
        Social.ReportScore(score, leaderBoardID, (bool success) =>
        {
        });
    }

    public static void showLeaderBoard()
    {
        // Calls the Play Games instance directly rather than Social, which opens this one
        // leaderboard instead of the list of all leaderboards.
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoardID);
    }

    public static void showAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public static void unlockAchievement()
    {

        string ach = string.Empty;

        // The tunnel and club score keys also act as unlock flags, so any nonzero value here means
        // that stage is open; the club opens after the tunnel, so it is reported first.
        if (PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0) > 0 && PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0) == 0)
        {
            ach = "ACHIEVEMENT_ID_TUNNEL_PLACEHOLDER";
        }
        else if (PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0) > 0)
        {
            ach = "ACHIEVEMENT_ID_CLUB_PLACEHOLDER";
        }
        else if (PlayerPrefs.GetInt(GlobalGame.PREF_TIMES_PLAY, 0) == 10)
        {
            ach = "ACHIEVEMENT_ID_PLAY_10_PLACEHOLDER";
        }
        else if (PlayerPrefs.GetInt(GlobalGame.PREF_TIMES_PLAY, 0) == 50)
        {
            ach = "ACHIEVEMENT_ID_PLAY_50_PLACEHOLDER";
        }
        else if (PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_GARAGE, 0) >= 200 || PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0) >= 200 || PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0) >= 200)
        {
            ach = "ACHIEVEMENT_ID_SCORE_200_PLACEHOLDER";
        }

        // When no condition matches, ach stays empty and nothing is reported.
        if (ach != string.Empty)
        {
            // A progress of 100 marks the achievement fully unlocked; the callback ignores the
            // result.
            Social.ReportProgress(ach, 100d, (bool success) =>
            {
            });
        }
    }
}

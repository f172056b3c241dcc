// One test a job of shared/JOBS.md, played through the example's Scene as the host, then the
// error paths those jobs name.
using System;
using System.Collections.Generic;
using System.IO;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static GameConfigs2018.GameCategory;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Debug writes to Console, so this buffer collects every log line and toast that the asserts
    /// search.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        // needSocial is static. One test turns it off, so each test sets it back before building.
        NewUI.needSocial = true;
        Console.SetOut(log);
    }

    static int Coins => PlayerPrefs.GetInt(GameConfigs2018.coins);

    static PlayGamesPlatform PlayGames => PlayGamesPlatform.Instance;

    static void Do(params string[] lines) => Array.ForEach(lines, Scene.Do);

    [Fact]
    public void SocialButtonsStoreTheClaimAndPayTheirAmountThreeSecondsLater()
    {
        Scene.Build(Arcade);
        Assert.Equal("FREE 200\n Coins", NewUI.Instance.allTxts[1].text);
        // Wait 2.9 plays 87 frames, reaching Time.time 2.9, which is short of three seconds: the
        // claim is stored but not yet paid. Wait 0.1 adds 3 frames to reach 3.0, and the 100
        // arrives.
        Do("subscribe", "wait 2.9");
        Assert.Equal("true", PlayerPrefs.GetString(NewUI.subscribed));
        Assert.Equal(0, Coins);
        Do("wait 0.1");
        Assert.Equal(100, Coins);
        Do("like", "follow", "wait 3");
        Assert.Equal("true", PlayerPrefs.GetString(NewUI.liked));
        Assert.Equal("true", PlayerPrefs.GetString(NewUI.followed));
        // 600 is 100 + 200 + 300, the default amounts set in Scene.Build.
        Assert.Equal(600, Coins);
        // The Subscribe button is hidden by now, so Tap only logs and the balance stays at 600.
        Do("subscribe", "wait 3");
        Assert.False(NewUI.Instance.allTxts[0].transform.parent.gameObject.activeSelf);
        Assert.Equal(600, Coins);
    }

    [Fact]
    public void WithoutSocialTheButtonsAreHiddenAndAnEmptyAmountListIsToasted()
    {
        // This is set before Build, so NewUI wakes with social turned off.
        NewUI.needSocial = false;
        Scene.Build(Arcade, new List<int>());
        Assert.Equal(" For \nupdates", NewUI.Instance.allTxts[0].text);
        Assert.False(NewUI.Instance.allTxts[0].transform.parent.gameObject.activeSelf);
        Assert.Contains("Toast: Pls change socialAmountsLocal in NewUI", log.ToString());
    }

    [Fact]
    public void FeedbackPopupOpensSendsTheTypedTextAndCloses()
    {
        Scene.Build(Arcade);
        var popup = FeedBackPopup.Instance;
        Assert.False(popup.gameObject.activeSelf);
        // The text splits at "|" into the headline "Rate us" and the description "Tell us more".
        Do("feedback Rate us|Tell us more");
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal("Tell us more", popup.Description.text);
        Do("type Great", "send");
        Assert.Contains("FeedBack................Great", log.ToString());
        Assert.False(popup.gameObject.activeSelf);
        // Close without send still hides the popup.
        Do("feedback a|b", "close");
        Assert.False(popup.gameObject.activeSelf);
    }

    /// <summary>
    /// Racing has its own OneSignal app ID, while Puzzle falls back to the default one.
    /// </summary>
    [Theory]
    [InlineData(Racing, "ONESIGNAL_APP_ID_RACING")]
    [InlineData(Puzzle, "ONESIGNAL_APP_ID_DEFAULT")]
    public void PushStartsOneSignalForTheCategoryAndKeepsTheToken(GameConfigs2018.GameCategory category, string appId)
    {
        Scene.Build(category);
        Assert.Equal(appId, OneSignal.appId);
        // "token t-42" reaches PushNotificator as onRegisteredForPushNotifications, and the test
        // expects PushTag to keep the value.
        Do("push Sale today", "token t-42");
        Assert.Contains("HandleNotificationReceived: Sale today", log.ToString());
        Assert.Equal("t-42", PushNotificator.PushTag);
    }

    [Fact]
    public void PushIsNotStartedWhenTheIdsComeFromXml()
    {
        // The objects are built by hand instead of with Scene.Build. That leaves
        // updateOneSignalIDsFromXML as PushNotificator declares it, while Build sets it to false.
        Engine.Reset();
        var managers = new GameObject("Managers");
        managers.AddComponent<GameConfigs2018>();
        managers.AddComponent<PushNotificator>();
        // Frame 0 is played so that Start runs too, before the check.
        Engine.Run(0);
        Assert.Null(OneSignal.appId);
    }

    [Fact]
    public void FacebookIsActivatedOnWakingAndOnResumeOnly()
    {
        Scene.Build(Arcade);
        // Waking during Build counts once. Pause adds nothing and resume adds a second activation.
        Assert.Equal(1, FB.ActivateAppCount);
        Do("pause");
        Assert.Equal(1, FB.ActivateAppCount);
        Do("resume");
        Assert.Equal(2, FB.ActivateAppCount);
    }

    [Fact]
    public void PlayGamesSignsInAtStartAndAgainBeforeAScreenAfterSignOut()
    {
        Scene.Build(Arcade);
        Assert.True(Social.localUser.authenticated);
        // The leaderboard is opened after sign-out, and the test expects the user to be signed in
        // again first.
        Do("signout", "leaderboard");
        Assert.True(Social.localUser.authenticated);
        Assert.Contains("Opening ShowLeaderboardUI", log.ToString());
    }

    [Fact]
    public void LevelsInTheListUnlockTheirAchievementAndOthersNothing()
    {
        Scene.Build(Arcade);
        // Level 15 is in the list and unlocks ACHIEVEMENT_ID_2. Level 7 is not and unlocks
        // nothing. "unlock 9" unlocks ACHIEVEMENT_ID_9 directly.
        Do("level 15", "level 7", "unlock 9");
        Assert.Equal(new[] { "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_9" }, PlayGames.achievements.Keys);
        Assert.Equal(100, PlayGames.achievements["ACHIEVEMENT_ID_2"]);
    }

    [Fact]
    public void ScoreIsReportedToTheLeaderboard()
    {
        Scene.Build(Arcade);
        Do("score 420");
        Assert.Equal(420, PlayGames.scores["LEADERBOARD_ID"]);
        Assert.Contains("Toast: Google Play Leader Score submitted=420", log.ToString());
    }

    [Fact]
    public void SignedOutNothingIsReported()
    {
        Scene.Build(Arcade);
        // While signed out, the stub stores nothing and calls back with false. The toasts show the
        // level's index, 0 for level 5, and the score, 7.
        Do("signout", "level 5", "score 7");
        Assert.Empty(PlayGames.achievements);
        Assert.Empty(PlayGames.scores);
        Assert.Contains("Toast: Google Play Not signed in Ach=0", log.ToString());
        Assert.Contains("Toast: Google Play Not signed in Ach=7", log.ToString());
    }

    [Fact]
    public void RewardedVideoCreditsItsRewardOnce()
    {
        Scene.Build(Arcade);
        Assert.Equal(Zenritro_UnityAdsManager.UnityAdsID, Advertisement.gameId);
        // With no argument and with "rewarded", each call pays the videoRewardAmount of 25 that
        // Build set, once per show.
        Assert.True(Zenritro_UnityAdsManager.ShowUnityRewardedAd());
        Assert.Equal(25, Coins);
        Assert.True(Zenritro_UnityAdsManager.ShowUnityRewardedAd("rewarded"));
        Assert.Equal(50, Coins);
    }

    [Fact]
    public void SkippedFailedOrOtherPlacementAdsPayNothing()
    {
        Scene.Build(Arcade);
        // Skipped and failed rewarded ads pay nothing. Wait 2 moves the clock to 2.0, so the
        // interstitial records adshowenAt as 2.
        Do("ad rewardedVideo skipped", "ad rewardedVideo failed", "wait 2", "ad interstitial");
        Assert.Equal(0, Coins);
        Assert.Equal(2f, GameConfigs2018.adshowenAt);
    }

    [Fact]
    public void NoAdsManagerOrNoInitialisedAdsShowNothing()
    {
        // No objects exist, so no ads manager is found and the toast appears. The manager added
        // next is never loaded with an ID, so showing still fails.
        Engine.Reset();
        Assert.False(Zenritro_UnityAdsManager.ShowUnityRewardedAd());
        Assert.Contains("Toast: Unity Ads Not implemented..!", log.ToString());
        new GameObject("Ads").AddComponent<Zenritro_UnityAdsManager>();
        Assert.False(Zenritro_UnityAdsManager.ShowUnityRewardedAd());
    }

    [Fact]
    public void LoadingGameplayDestroysTheMenuAndKeepsTheManagers()
    {
        Scene.Build(Arcade);
        Do("load " + SceneNames.GAMEPLAY);
        // Destroyed objects compare equal to null through Object's == operator, so the stale
        // instances read as null.
        Assert.True(FeedBackPopup.Instance == null);
        Assert.True(NewUI.Instance == null);
        // The kept managers still handle score, ad, token and resume after the load. The
        // activation count of 2 is the one from waking plus the one from resume.
        Do("score 5", "ad rewardedVideo", "token t-7", "resume");
        Assert.Equal(5, PlayGames.scores["LEADERBOARD_ID"]);
        Assert.Equal(25, Coins);
        Assert.Equal("t-7", PushNotificator.PushTag);
        Assert.Equal(2, FB.ActivateAppCount);
    }
}

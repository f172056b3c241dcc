// The host's part, shared by the example and the tests: it builds the objects a scene of the game
// would hold and passes the player's, the push plugin's and the engine's actions to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Starts the player afresh, builds the managers' object and the menu, each object's inspector
    /// values set before it wakes, and runs the first frame.
    /// </summary>
    public static void Build(GameConfigs2018.GameCategory category, List<int> socialAmounts = null)
    {
        // Engine.Reset wipes every object, pref, clock and SDK value, so each Build (every test
        // calls one) starts from nothing instead of adding to the previous scene.
        Engine.Reset();
        var managers = new GameObject("Managers");
        // Kept inactive while components are added. In this engine AddComponent and SetActive run
        // Refresh, which sends Awake to components of an active object at once. Switching the
        // object off first lets the inspector values below be set before any Awake runs.
        managers.SetActive(false);
        var configs = managers.AddComponent<GameConfigs2018>();
        configs.ThisGameCategory = category;
        configs.videoRewardAmount = 25;
        managers.AddComponent<PushNotificator>().updateOneSignalIDsFromXML = false;
        managers.AddComponent<Zenritro_FbManager>();
        // The tests expect level 15, the third entry, to unlock ACHIEVEMENT_ID_2, and level 7,
        // which is absent, to unlock nothing.
        managers.AddComponent<Zenritro_GPGManager>().unlockAchievementsInThisLevel = new[] { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
        managers.AddComponent<Zenritro_UnityAdsManager>();
        managers.AddComponent<DontDestroyOnLoad>();

        var menu = new GameObject("Menu");
        menu.SetActive(false);
        var ui = menu.AddComponent<NewUI>();
        // Each name makes a Button under the menu and a Text under that button. allTxts keeps the
        // Texts in the order Subscribe, Like, Follow, so the indexes 0, 1 and 2 used by Tap must
        // keep that order.
        ui.allTxts = new[] { "Subscribe", "Like", "Follow" }.Select(n => Add<Text>(n + "Text", Add<Button>(n, menu).gameObject)).ToArray();
        // Amounts pair with the buttons in the same order: 100 for Subscribe, 200 for Like, 300
        // for Follow. A test passes an empty list to reach the toast path.
        ui.socialAmountsLocal = socialAmounts ?? new List<int> { 100, 200, 300 };
        var popup = Add<FeedBackPopup>("FeedBackPopup", menu);
        popup.HeadLine = Add<Text>("HeadLine", popup.gameObject);
        popup.Description = Add<Text>("Description", popup.gameObject);
        popup.feedBackText = Add<Text>("FeedBackText", popup.gameObject);

        // The managers are switched on before the menu, so all of their Awake and OnEnable calls
        // run before any of the menu's scripts wake.
        managers.SetActive(true);
        menu.SetActive(true);
        Zenritro_UnityAdsManager.UnityAdsID = "UNITY_ADS_GAME_ID";
        // The RewardedVideo test expects Advertisement.gameId to equal this ID once Build returns.
        Zenritro_UnityAdsManager.loadUnityads();
        // Run(0) plays frame 0 only, so every live script gets Start before the first input line
        // is read.
        Engine.Run(0);
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        var child = new GameObject(name);
        // The parent must be set before AddComponent. The child is active by itself, and only the
        // inactive parent keeps the new component from waking right away.
        child.transform.parent = parent.transform;
        return child.AddComponent<T>();
    }

    /// <summary>
    /// Plays one action, as a button, the push plugin or the engine would; see README.md.
    /// </summary>
    public static void Do(string line)
    {
        Debug.Log("> " + line);
        // Split(' ', 2) keeps everything after the first space as one argument. For example,
        // "feedback Rate us|Tell us more" gives the argument "Rate us|Tell us more". A line with
        // no space gets an empty argument.
        var parts = line.Trim().Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1] : "";
        // Bad input, such as "wait x" or an int action with no number, throws here. The exception
        // is logged and the input loop keeps reading.
        try
        {
            switch (parts[0])
            {
                case "subscribe": Tap(0, NewUI.Instance.Subscribe); break;
                case "like": Tap(1, NewUI.Instance.LikeGame); break;
                case "follow": Tap(2, NewUI.Instance.Follow); break;
                // The invariant culture makes "2.9" parse the same way on any system locale.
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "feedback":
                    // The text before "|" is the headline and the rest is the description. Without
                    // a "|" the description is empty.
                    var texts = arg.Split('|', 2);
                    FeedBackPopup.Instance.Open(texts[0], texts.Length > 1 ? texts[1] : "");
                    break;
                case "type": FeedBackPopup.Instance.feedBackText.text = arg; break;
                case "send": FeedBackPopup.Instance.FeedBackNow(); break;
                case "close": FeedBackPopup.Instance.Close(); break;
                case "achievements": Zenritro_GPGManager.showAchievements(); break;
                case "leaderboard": Zenritro_GPGManager.showLeaderBoard(); break;
                case "signout": Zenritro_GPGManager.signOut(); break;
                case "level": Zenritro_GPGManager.checkAchievementUnlock(int.Parse(arg)); break;
                case "unlock": Zenritro_GPGManager.UnLockThisAch(int.Parse(arg)); break;
                case "score": Zenritro_GPGManager.submitScoreToLeaderBoard(int.Parse(arg)); break;
                case "ad":
                    // The first word is the placement. An optional second word, matched
                    // case-insensitively, sets the result of this one show; "ad rewardedVideo
                    // skipped" is an example.
                    var ad = arg.Split(' ');
                    if (ad.Length > 1)
                        Advertisement.nextResult = Enum.Parse<ShowResult>(ad[1], true);
                    Debug.Log("ShowUnityRewardedAd returned " + Zenritro_UnityAdsManager.ShowUnityRewardedAd(ad[0]));
                    break;
                // With ?., a push that arrives before OneSignal set its handlers does nothing.
                case "push": OneSignal.notificationReceived?.Invoke(Notification(arg)); break;
                case "open": OneSignal.notificationOpened?.Invoke(new OSNotificationOpenedResult { notification = Notification(arg) }); break;
                // The method is reached by name, as a native plugin would call it. If no component
                // has the method, SendMessage logs an error.
                case "token": PushNotificator.mee.gameObject.SendMessage("onRegisteredForPushNotifications", arg); break;
                case "tokenerror": PushNotificator.mee.gameObject.SendMessage("onFailedToRegisteredForPushNotifications", arg); break;
                case "payload": PushNotificator.mee.gameObject.SendMessage("onPushNotificationsReceived", arg); break;
                // Pause and resume are broadcast to every live script. The tests expect Facebook
                // activation only on resume.
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                // This destroys every object that was not kept, including the menu. The managers
                // survive.
                case "load": SceneManager.LoadScene(arg); break;
                default: Debug.Log("Unknown action: " + line); break;
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Taps NewUI's social button i, which the player can do only while it is shown.
    /// </summary>
    static void Tap(int i, Action click)
    {
        // The button is the Text's parent. activeInHierarchy is false when the button is hidden
        // itself or when the menu is off.
        if (NewUI.Instance.allTxts[i].transform.parent.gameObject.activeInHierarchy)
            click();
        else
            Debug.Log("The button is hidden");
    }

    /// <summary>
    /// The initialiser sets body on the payload that OSNotification already creates for itself.
    /// </summary>
    static OSNotification Notification(string body) => new OSNotification { payload = { body = body } };
}

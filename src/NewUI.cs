/*
 * Rewards coins for three social actions. Each action opens a web page, stores a PlayerPrefs flag
 * and, after a three-second coroutine delay, sends the bonus to the GameConfigs2018.mee object.
 * The labels in allTxts, the amounts in socialAmountsLocal and the flags share one index order: 0
 * subscribed, 1 liked, 2 followed. SetBtnEnableStatus hides each button whose flag is already
 * stored, or hides every button when needSocial is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NewUI : MonoBehaviour {

    public static NewUI Instance;

    public static bool needSocial = true;

    public static string rated = "ratedNew";
    public static string liked = "liked";
    public static string unlocked = "unlocked";
    public static string followed = "followed";
    public static string subscribed = "subscribed";

    public Text[] allTxts;

    /// <summary>
    /// Coin rewards by action index (0 subscribe, 1 like, 2 follow). While needSocial is true,
    /// SetBtnEnableStatus reads one entry per label, so the list needs at least as many entries as
    /// allTxts.
    /// </summary>
    public System.Collections.Generic.List<int> socialAmountsLocal;

    void Awake()
    {
        Instance = this;
        // An unassigned or empty list only raises a toast, and Awake still goes on to hide the UI.
        if (socialAmountsLocal == null || socialAmountsLocal.Count == 0)
            Zenritro_Utils2018.jarToast("Pls change socialAmountsLocal in NewUI", false, false);
        HideNewAllUI();
    }

    void OnEnable()
    {
        Debug.Log("OnEnable");
    }

    void OnDisable()
    {
        SetBtnEnableStatus();
    }

    public void ShowBanner()
    {
    }

    public void HideBanner()
    {
    }

    public void HideNewAllUI()
    {
        HideBanner();
        SetBtnEnableStatus();
        Debug.Log("--HideNewAllUI");
    }

    public void Subscribe()
    {
        Application.OpenURL("https://www.youtube.com/user/examplechannel/feed");
        SetStatus(subscribed, true);
        StartCoroutine(BonusCash(socialAmountsLocal[0]));
    }

    public void Follow()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
        SetStatus(followed, true);
        StartCoroutine(BonusCash(socialAmountsLocal[2]));
    }

    public void LikeGame()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
        SetStatus(liked, true);
        StartCoroutine(BonusCash(socialAmountsLocal[1]));
    }

    public void SetStatus(string str, bool status)
    {
        // SetBtnEnableStatus compares against this exact stored string, so both places must keep
        // using "true".
        PlayerPrefs.SetString(str, "true");
        SetBtnEnableStatus();
    }

    IEnumerator BonusCash(int amount)
    {
        // The coins arrive three seconds after the call. If the game object is deactivated or
        // destroyed before then, Unity stops the coroutine and AddCoins is not reached.
        yield return new WaitForSeconds(3);
        AddCoins(amount);
    }

    void SetBtnEnableStatus()
    {
        Debug.Log("-->> Need Social" + needSocial);
        for (int i = 0; i < allTxts.Length; i++)
        {
            if (needSocial)
            {
                // For example, with socialAmountsLocal [100, 50, 25], the label at index 1 reads
                // "FREE 50" with "Coins" on the next line.
                allTxts[i].text = "FREE " + socialAmountsLocal[i] + "\n Coins";
                // A button is shown until its claim is stored: 0 subscribed, 1 liked, 2 followed.
                allTxts[i].transform.parent.gameObject.SetActive(PlayerPrefs.GetString(new[] { subscribed, liked, followed }[i]) != "true");
            }
            else
            {
                allTxts[i].text = " For \nupdates";
                allTxts[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    public void AddCoins(int addedcoins = 0)
    {
        // Delivers the amount through SendMessage to methods named AddCoinsCallBack on that
        // object. A call without an argument passes 0.
        GameConfigs2018.mee.gameObject.SendMessage("AddCoinsCallBack", addedcoins);
    }
}

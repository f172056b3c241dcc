using UnityEngine;

/// <summary>
/// The game's settings and the player's coin balance; other scripts reach it through mee, which
/// Awake sets.
/// </summary>
public class GameConfigs2018 : MonoBehaviour
{
    public enum GameCategory { Arcade, Casual, Driving, Innovative, Match3, Puzzle, Racing, Simulation, Tapping }

    public static GameConfigs2018 mee;

    /// <summary>
    /// Time.time of the last non-rewarded ad shown.
    /// </summary>
    public static float adshowenAt;

    /// <summary>
    /// PlayerPrefs key of the coin balance.
    /// </summary>
    public static string coins = "coins";

    public GameCategory ThisGameCategory;

    public int videoRewardAmount;

    void Awake()
    {
        mee = this;
    }

    // NewUI reaches this by SendMessage, by name.
    public void AddCoinsCallBack(int addedcoins)
    {
        PlayerPrefs.SetInt(coins, PlayerPrefs.GetInt(coins) + addedcoins);
        Debug.Log("Coins added=" + addedcoins + " total=" + PlayerPrefs.GetInt(coins));
    }

    public void onVideoRewarded(bool rewarded)
    {
        if (rewarded)
            AddCoinsCallBack(videoRewardAmount);
    }
}

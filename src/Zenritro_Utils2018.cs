using UnityEngine;

public class Zenritro_Utils2018
{
    /// <summary>
    /// The toast shown to the player. This engine has no screen, so it goes to the log; the
    /// callers don't show what their two flags choose.
    /// </summary>
    public static void jarToast(string message, bool firstFlag, bool secondFlag)
    {
        Debug.Log("Toast: " + message);
    }
}

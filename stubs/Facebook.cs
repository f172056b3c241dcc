// Stand-in for the Facebook SDK (Facebook.Unity): no network; it logs and counts app activations.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; internal set; }

        public static int ActivateAppCount { get; internal set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp()
        {
            ActivateAppCount++;
            Debug.Log("Facebook app activated, event " + ActivateAppCount);
        }
    }
}

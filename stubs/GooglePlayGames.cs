// Stand-in for the Google Play Games plug-in: a sign-in service, not rebuilt. No account can sign in here:
// Authenticate answers false and authenticated stays false.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// Authenticate always answers false here, whatever the account.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        public ILocalUser localUser { get; } = new LocalUser();

        // makes this the platform behind Social.localUser
        public static void Activate()
        {
            Log("Activating PlayGamesPlatform.");
            Social.Active = new PlayGamesPlatform();
        }

        static void Log(string message)
        {
            if (DebugLogEnabled) Debug.Log(" *** [Play Games Plugin] " + message);
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                Log("Authentication failed: no account can sign in here.");
                callback(false);
            }
        }
    }
}

// Stand-in for Google Play Games: the local player, who signs in unless sign-in is refused.
using System;
using System.Collections;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; set; }
        public Texture2D image { get; private set; }

        /// <summary>
        /// Answers at once, refusing only if GPG_SIGN_IN is refuse; the plug-in answers after
        /// signing in online.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = !PlayGamesPlatform.refuseSignIn;
            Debug.Log(authenticated ? "Google Play Games: signed in" : "Google Play Games: sign-in refused");
            callback(authenticated);
        }

        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            callback(authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats());
        }

        public IEnumerator LoadImage()
        {
            image = new Texture2D(96, 96);
            yield break;
        }
    }
}

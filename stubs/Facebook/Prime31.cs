// Stand-in for the Prime31 Facebook plugin, a sign-in service: logging in opens a session once
// the plugin is started, and a share dialog succeeds when it has a link, else it fails.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class P31Error { }

    public static class FacebookManager
    {
        public static event Action<P31Error> loginFailedEvent, shareDialogFailedEvent;
        public static event Action sessionOpenedEvent;
        public static event Action<string> shareDialogSucceededEvent;

        internal static void LoginFailed(P31Error error) { loginFailedEvent?.Invoke(error); }
        internal static void SessionOpened() { sessionOpenedEvent?.Invoke(); }
        internal static void ShareFailed(P31Error error) { shareDialogFailedEvent?.Invoke(error); }
        internal static void ShareSucceeded(string postId) { shareDialogSucceededEvent?.Invoke(postId); }

        internal static void Reset()
        {
            loginFailedEvent = shareDialogFailedEvent = null;
            sessionOpenedEvent = null;
            shareDialogSucceededEvent = null;
        }
    }

    public static class FacebookAndroid
    {
        static bool started, session;

        public static void init(bool printDebug) { started = true; }
        public static bool isSessionValid() { return session; }

        public static void loginWithReadPermissions(string[] permissions)
        {
            Debug.Log("Facebook login asks for " + string.Join(", ", permissions));
            if (!started)
            {
                Debug.Log("Facebook login failed: the plugin is not started");
                FacebookManager.LoginFailed(new P31Error());
                return;
            }
            session = true;
            FacebookManager.SessionOpened();
        }

        public static void showFacebookShareDialog(Dictionary<string, object> parameters)
        {
            Debug.Log("Facebook share dialog: " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
            if (string.IsNullOrEmpty(parameters["contentURL"] as string))
            {
                Debug.Log("Facebook share failed: a share needs a link");
                FacebookManager.ShareFailed(new P31Error());
            }
            else
                FacebookManager.ShareSucceeded(string.Empty);
        }

        internal static void Reset()
        {
            started = session = false;
            FacebookManager.Reset();
        }
    }
}

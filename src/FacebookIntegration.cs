/*
 * Keeps one persistent object that shares a link to Facebook on Android and adds a coin reward
 * when the share succeeds. Start initialises the plugin and subscribes to its manager events.
 * OpenFacebook shows the share dialog if the session is valid, otherwise it asks for login. The
 * session-opened handler calls OpenFacebook again, so the dialog follows a successful login. A
 * successful share adds coinReward to the PlayerPrefs integer stored under the coinData key and
 * then raises PostSucceeded.
 */
using UnityEngine;
using Prime31;
using System;
using System.Collections.Generic;

public class FacebookIntegration : MonoBehaviour {
    public static FacebookIntegration Instance = null;

    public string facebookTitle;
    public string description;
    public string iconURL;
    public string rateUsLink;
    public string coinData;
    public int coinReward;

    public event OnPostSucceededEventHandler PostSucceeded;

    protected virtual void OnPostSucceeded(){
        if (PostSucceeded != null)
        {
            PostSucceeded(this, EventArgs.Empty);
        }
    }

    void Awake(){
        // A second copy destroys its own GameObject, so Instance stays on the first one, which
        // survives scene loads.
        if (Instance) {
            GameObject.Destroy (this.gameObject);
        } else {
            DontDestroyOnLoad (this.gameObject);
            Instance = this;
        }
    }

	// Use this for initialization
	void Start () {
        FacebookAndroid.init(true);
        FacebookManager.loginFailedEvent += facebookManager_loginFailedEvent;
        FacebookManager.sessionOpenedEvent += facebookManager_sessionOpenedEvent;
        FacebookManager.shareDialogSucceededEvent += facebookManager_shareDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent += facebookManager_shareDialogFailedEvent;
    }

    public void OpenFacebook()
    {
        if (FacebookAndroid.isSessionValid())
        {
            var shareDialogParams = new Dictionary<string, object>();
            shareDialogParams.Add("contentURL", rateUsLink);
            shareDialogParams.Add("title", facebookTitle);
            shareDialogParams.Add("imageURL", iconURL);
            shareDialogParams.Add("description", description);

            FacebookAndroid.showFacebookShareDialog(shareDialogParams);
        } else
        {
            FacebookAndroid.loginWithReadPermissions(new string[]
                    {
                        "email",
                        "user_birthday",
                        "user_friends"
                    });
        }
    }

    private void facebookManager_loginFailedEvent(P31Error error)
    {
    }

    private void facebookManager_sessionOpenedEvent()
    {
        OpenFacebook();
    }

    private void facebookManager_shareDialogSucceededEvent(string error)
    {
        // GetInt returns 0 when the key is absent, so the first reward stores coinReward itself,
        // e.g. 0 + 50 = 50.
        PlayerPrefs.SetInt(coinData, PlayerPrefs.GetInt(coinData) + coinReward);
        OnPostSucceeded();
    }

    private void facebookManager_shareDialogFailedEvent(P31Error error)
    {
    }
}

/*
 * Callbacks for Facebook login success, failure and end, app-request results, player info as a
 * dictionary, overall login end and a user-name change.
 */
using System.Collections.Generic;
using Facebook.Unity;

public delegate void OnFacebookLoginSuccess();
public delegate void OnFacebookLoginFail();
public delegate void OnFacebookLoginEnd();
public delegate void OnFacebookAppRequestResult(FacebookRequestData requestingData);
public delegate void OnFacebookGetPlayerInfoResult(Dictionary<string, object> userData);
public delegate void OnLoginEnd();
public delegate void OnModifiedUserName();

/// <summary>
/// The Facebook login. No Facebook SDK is linked in this build, so no login runs and no result
/// comes.
/// </summary>
public class FacebookManager : DataHandler<FacebookManager>
{
    public event OnFacebookLoginFail LoginFailEvent;
}

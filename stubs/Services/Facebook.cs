// Stand-in for the Facebook SDK (Facebook.Unity): sign-in is not rebuilt; only the request data
// type that the game's delegates name.
namespace Facebook.Unity
{
    public class FacebookRequestData { }
}

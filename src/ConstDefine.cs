/// <summary>
/// Constants shared by the UI nodes.
/// </summary>
public static class ConstDefine
{
    /// <summary>
    /// A sign-in day's status, with the values of SignStatus.
    /// </summary>
    public enum SignStatus
    {
        claimed = global::SignStatus.Claim,
    }
}

/// <summary>
/// Server result codes: 0 means no error, 1 an illegal name.
/// </summary>
public enum ServerErrorCode
{
    NO_ERROR = 0,
    ILLEGAL_NAME = 1,
}

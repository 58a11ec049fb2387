/// <summary>
/// Counts the UTF-8 bytes of a string, 0 for null; "é" gives 2.
/// </summary>
public static class StringConvert
{
    public static int GetUTF8Length(string value)
    {
        return value == null ? 0 : System.Text.Encoding.UTF8.GetByteCount(value);
    }
}

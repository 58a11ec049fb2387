/// <summary>
/// Integer gender codes; Human reads "gender" from its config with 0, Female, as the default.
/// </summary>
public class Gender
{
    public const int Female = 0;
    public const int Male = 1;
    public const int Mix = 2;
}

/// <summary>
/// Which build the client runs as: Product is zero, Develop one.
/// </summary>
public enum ClientEnv
{
    Product = 0,
    Develop
}

/// <summary>
/// Integer codes from 1 to 17, each used once, with 13 left unassigned. Because they are const,
/// callers get the numbers copied in at compile time.
/// </summary>
public class EduUI
{
    public const int Output = 1;
    public const int ResourceGold = 2;
    public const int ResourceGem = 3;
    public const int BuyButton = 4;
    public const int Lv = 5;
    public const int Chef = 6;

    public const int RightButton = 7;
    public const int SpeedButton = 8;
    public const int Event = 9;

    public const int Collect = 10;
    public const int ReloadName = 11;

    public const int Menu = 12;

    public const int StartTask = 14;
    public const int StopTask = 15;

    public const int DisasterBuff = 16;

    public const int Trial = 17;
}

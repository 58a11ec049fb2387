/// <summary>
/// Integer codes for cost and effect calculation modes and for operators; UnitValueConfig.getEffect
/// tests the codes 3 and 4 directly.
/// </summary>
public class UnitCalculate
{
	public const int CostContainsBuy = 1;

	public const int CostIgnoreBuy = 2;

	public const int EffectAddMultiply = 3;

	public const int EffectMultiplyPow = 4;

	public const int Add = 5;

	public const int Mul = 6;

	public const int Or = 7;

	public const int And = 8;

	public const int Max = 9;

	public const int Time = 10;
}

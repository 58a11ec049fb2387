/// <summary>
/// One progress report for TrialData.statCount; Default is a count of 1 with disaster id 0.
/// </summary>
public struct TrialParameters
{
    public double cnt;
    public int disasterId;

    public TrialParameters(double cnt, int disasterId = 0)
    {
        this.cnt = cnt;
        this.disasterId = disasterId;
    }

    public static TrialParameters Default = new TrialParameters(1);
}

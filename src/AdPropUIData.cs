/// <summary>
/// An ad prop offered on the main screen: it tells when it appears and when it is gone.
/// </summary>
public class AdPropUIData
{
    public AdPropConfig adPropConfig;

    public AdPropUIStatus status;

    public event OnPrepareAppearAdPropUIData prepareAppearAdProp;

    public event OnDisappearAdPropUIData disappearAdPropEvent;

    /// <summary>
    /// A prop made ready (Prepare) appears on the next update.
    /// </summary>
    public void updateAdProp(float dt)
    {
        if (status != AdPropUIStatus.Prepare)
        {
            return;
        }
        status = AdPropUIStatus.Stay;
        if (prepareAppearAdProp != null)
            prepareAppearAdProp(adPropConfig);
    }

    /// <summary>
    /// The prop's boost ran out.
    /// </summary>
    public void setAdPropOverStatus()
    {
        status = AdPropUIStatus.Over;
        if (disappearAdPropEvent != null)
            disappearAdPropEvent(adPropConfig);
    }
}

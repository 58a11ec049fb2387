/// <summary>
/// The scene ids reported to the channel's tracking (ChannelManager.TrackingScene).
/// </summary>
public enum ScenesXML {
    levelup_to_2
}

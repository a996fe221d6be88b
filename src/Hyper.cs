using RensaVia.AudioManagement;
using RensaVia.CentrilizedManager;

/// <summary>
/// Short access to the managers registered by the HyperManager.
/// </summary>
public static class Hyper
{
    public static ToolAudioManager Audio { get { return (ToolAudioManager)HyperManager.GetManager<ToolAudioManager>(); } }
    public static ToolAdsManager Ads { get { return (ToolAdsManager)HyperManager.GetManager<ToolAdsManager>(); } }
    public static NotificationManager Notifications { get { return HyperManager.instance.notifications; } }
    public static ShareManager Share { get { return HyperManager.instance.share; } }
}

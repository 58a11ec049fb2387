// Stand-ins for the outside namespaces that the game names only in `using` lines and never uses
// (SDKs for analytics, attribution, localisation, ads, JSON, audio, networking). A namespace of
// another assembly exists only through a type, so each holds one internal marker class.
namespace AppsFlyerSDK { internal class UsingOnly { } }
namespace com.adjust.sdk { internal class UsingOnly { } }
namespace I2.Loc { internal class UsingOnly { } }
namespace GameAnalyticsSDK { internal class UsingOnly { } }
namespace IAB { internal class UsingOnly { } }
namespace Boomlagoon.JSON { internal class UsingOnly { } }
namespace Stores { internal class UsingOnly { } }
namespace Reign { internal class UsingOnly { } }
namespace MiniJSON { internal class UsingOnly { } }
namespace DarkTonic.MasterAudio { internal class UsingOnly { } }
namespace SA.Common.Animation { internal class UsingOnly { } }
namespace ExitGames.Client.Photon { internal class UsingOnly { } }
namespace Gs2.Util.LZ4 { internal class UsingOnly { } }
namespace Unity.Mathematics { internal class UsingOnly { } }
namespace UnityEngine.UI { internal class UsingOnly { } }
namespace UnityEngine.Networking { internal class UsingOnly { } }
namespace UnityEngine.SocialPlatforms.Impl { internal class UsingOnly { } }
namespace DG.Tweening.Plugins.Options { internal class UsingOnly { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal class UsingOnly { } }

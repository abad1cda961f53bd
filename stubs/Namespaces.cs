// Stand-in for the SDKs that the scripts only import (GameAnalytics, CnControls, Unity UI): no
// script uses a type of theirs, so their namespaces are empty.
namespace GameAnalyticsSDK { }
namespace CnControls { }
namespace UnityEngine.UI { }

// Stand-ins for plug-ins that src/ imports and calls nothing in (CodeStage Anti-Cheat Toolkit and Advanced FPS
// Counter, Firebase Analytics, Unity's EventSystems): one empty type each, so that the imports compile.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
    }
}

namespace CodeStage.AntiCheat.Storage
{
    public static class ObscuredPrefs
    {
    }
}

namespace CodeStage.AdvancedFPSCounter
{
    public class AFPSCounter
    {
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
    }
}

// Stand-in for the push SDK's types that src/OneSignalPlatform.cs names; nothing in src/ calls them.
public class OneSignal
{
    public enum LOG_LEVEL { }
}

namespace OneSignalPush.MiniJSON
{
    // The SDK's JSON helper: here only so that the namespace exists.
    public static class Json { }
}

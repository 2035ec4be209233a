/// <summary>
/// Static Log, LogErrer and LogWarning accept any object and do nothing with it.
/// </summary>
public class Utils {

    public static void Log(object msg)
    {
    }

    public static void LogErrer(object msg)
    {
    }

    public static void LogWarning(object msg)
    {
    }
}

// Stands in for crash reporting (Fabric.Crashlytics): reports are accepted and dropped.
namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        public static void RecordCustomException(string name, string reason, string stackTrace) { }
    }
}

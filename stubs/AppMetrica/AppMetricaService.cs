// Stand-in for the analytics service's client library: an activated client hands its events to
// the trace listeners (the service itself can't be reached from here).
using System.Diagnostics;

namespace AppMetrica
{
    public static class AppMetricaService
    {
        private static string apiKey;

        public static void Activate(string key)
        {
            apiKey = key;
        }

        public static void ReportEvent(string eventName, string attributesJson)
        {
            if (apiKey != null)
            {
                Trace.WriteLine($"{eventName} {attributesJson}", "analytics");
            }
        }
    }
}

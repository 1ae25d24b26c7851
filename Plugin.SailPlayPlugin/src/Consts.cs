/*
 * Compile-time constants that EntryPoint uses for the license attribute, for Serilog enrichment
 * and for Sentry release and environment tags.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string SentryDsn = "https://SENTRY_PUBLIC_KEY@sentry.example/0";
        public const string ElkUrl = "https://logs.crm.example";
        public const string ReleaseVersion = "0.2.1.0";
        public const string ReleaseType = "dev";
        public const string ProjectName = "iiko-sailplay-v8";
        public const string SourceName = "plugin";
        public const string PluginName = "Plugin.SailPlayPlugin";
    }
}

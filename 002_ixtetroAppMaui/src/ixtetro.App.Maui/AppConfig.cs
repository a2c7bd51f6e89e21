/*
 * Holds app-wide settings that are read once at type initialization: the server base address,
 * taken from IXTETRO_SERVER or a built-in default, and this assembly's version, which feeds the
 * user-agent token.
 */
using ixtetro.App.UI.Shared.Versioning;

namespace ixtetro.App.Maui;

internal static class AppConfig
{
    public static Uri Server { get; } = ReadServer();

    public static AppVersion Version { get; } = AppVersion.Of(typeof(AppConfig).Assembly);

    public static ClientPlatform Platform => ClientPlatform.Windows;

    public static string UserAgentToken => ClientPlatformDetector.AppUserAgentToken(Platform, Version);

    private static Uri ReadServer()
    {
        return new Uri(Environment.GetEnvironmentVariable("IXTETRO_SERVER") ?? "https://app.eventhub.example/");
    }
}

/*
 * Looks for a newer release for this platform and offers it. FindUpdateAsync returns the server's
 * release only when it has a download URL and is newer than the running build. CheckAsync shows a
 * prompt, hands an accepted update to InstallAsync, and stores a declined version in preferences
 * so that version is not offered again.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Maui.Storage;
using ixtetro.App.UI.Shared.Versioning;

namespace ixtetro.App.Maui;

public sealed partial class AppUpdater
{
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    private static readonly HttpClient Downloads = new() { Timeout = TimeSpan.FromMinutes(15) };
    private const string DismissedKey = "update-dismissed";
    private readonly HttpClient http;

    public AppUpdater(HttpClient http) => this.http = http;

    public async Task<AppRelease?> FindUpdateAsync(CancellationToken cancellationToken = default)
    {
        // When api/version is resolved, a server base without a trailing slash loses its last path
        // segment.
        var versions = await http.GetFromJsonAsync<VersionResponse>(new Uri(AppConfig.Server, "api/version"), Json, cancellationToken);
        var release = AppConfig.Platform == ClientPlatform.Android ? versions?.Android : versions?.Windows;
        return release?.DownloadUrl is not null && AppVersion.Of(release).IsNewerThan(AppConfig.Version) ? release : null;
    }

    public async Task CheckAsync(Page page)
    {
        AppRelease? update;
        try { update = await FindUpdateAsync(); }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException or NotSupportedException) { return; }
        if (update is null) return;
        var version = AppVersion.Of(update);
        if (string.Equals(Preferences.Default.Get(DismissedKey, ""), version.ToString(), StringComparison.Ordinal)) return;
        if (await page.DisplayAlertAsync(AppTexts.UpdateTitle, AppTexts.UpdateText(version.Display, AppConfig.Version.Display), AppTexts.UpdateNow, AppTexts.Later))
            await InstallAsync(new Uri(AppConfig.Server, update.DownloadUrl));
        else Preferences.Default.Set(DismissedKey, version.ToString());
    }
}

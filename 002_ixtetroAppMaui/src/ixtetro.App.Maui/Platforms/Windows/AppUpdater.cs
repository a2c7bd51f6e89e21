using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;

namespace ixtetro.App.Maui;

public sealed partial class AppUpdater
{
    public async Task InstallAsync(Uri uri)
    {
        var path = Path.Combine(FileSystem.CacheDirectory, Path.GetFileName(uri.LocalPath));
        try
        {
            using var response = await Downloads.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            await using (var file = File.Create(path))
                await response.Content.CopyToAsync(file);
            await Launcher.Default.OpenAsync(new OpenFileRequest(AppTexts.UpdateTitle, new ReadOnlyFile(path)));
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or IOException)
        {
            await Launcher.Default.OpenAsync(uri);
        }
    }
}

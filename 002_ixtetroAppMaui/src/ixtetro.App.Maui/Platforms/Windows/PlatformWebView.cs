/*
 * Sets up the native WebView2 once the MAUI handler exists: waits for its core, adds the token to
 * the user agent, turns off developer tools, and passes new-window requests to open instead of
 * opening a window.
 */
namespace ixtetro.App.Maui;

static class PlatformWebView
{
    public static async Task ConfigureAsync(WebView view, string userAgentToken, Func<Uri, Task> open)
    {
        var target = (Microsoft.UI.Xaml.Controls.WebView2)view.Handler!.PlatformView!;
        await target.EnsureCoreWebView2Async();
        var core = target.CoreWebView2;
        core.Settings.UserAgent += $" {userAgentToken}";
        core.Settings.AreDevToolsEnabled = false;
        core.NewWindowRequested += (_, args) =>
        {
            args.Handled = true;
            if (Uri.TryCreate(args.Uri, UriKind.Absolute, out var uri))
                _ = open(uri);
        };
    }
}

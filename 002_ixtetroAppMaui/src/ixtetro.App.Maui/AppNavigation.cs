/*
 * Classifies a URL, relative to the server, as in-app, external or a download.
 */
namespace ixtetro.App.Maui;

internal enum NavigationTarget { App, External, Download }

internal static class AppNavigation
{
    public static NavigationTarget Classify(Uri uri, Uri server)
    {
        if (uri.Scheme is "about" or "data" or "blob" or "javascript") return NavigationTarget.App;
        if (uri.Scheme is not ("https" or "http") || !uri.Host.Equals(server.Host, StringComparison.OrdinalIgnoreCase))
            return NavigationTarget.External;
        // A download must also use the server's exact scheme: with an https server, an http URL on
        // the same host under /downloads/ counts as App.
        return uri.Scheme.Equals(server.Scheme, StringComparison.OrdinalIgnoreCase)
            && uri.AbsolutePath.StartsWith("/downloads/", StringComparison.OrdinalIgnoreCase)
            ? NavigationTarget.Download
            : NavigationTarget.App;
    }
}

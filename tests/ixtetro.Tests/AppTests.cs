using System.Net;
using System.Net.Sockets;
using System.Text;
using ixtetro.App.Maui;
using ixtetro.App.UI.Shared.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Microsoft.UI.Xaml.Controls;

namespace ixtetro.Tests;

// The app's jobs as MauiProgram joins them, on the MAUI stand-in, against a server of the test's own on loopback.
public sealed class AppTests
{
    private static readonly LoopbackServer Server = new();
    private readonly StringWriter launcher = new();

    public AppTests()
    {
        Server.Clear();
        Console.SetOut(launcher);
    }

    private sealed record Shell(MainPage Page, WebView WebView, ActivityIndicator Spinner, VerticalStackLayout Offline);

    private static IServiceProvider Services() => MauiProgram.CreateMauiApp().Services;

    private static async Task<Shell> StartAsync()
    {
        var page = (MainPage)Services().GetRequiredService<IApplication>().CreateWindow(null).Page;
        var grid = (Grid)page.Content!;
        var shell = new Shell(page, grid.Children.OfType<WebView>().Single(), grid.Children.OfType<ActivityIndicator>().Single(),
            grid.Children.OfType<VerticalStackLayout>().Single());
        shell.WebView.Handler = new ViewHandler(new WebView2());
        await Until(() => !shell.Spinner.IsVisible);
        return shell;
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(25);
        Assert.True(condition());
    }

    [Fact]
    public void Start_opens_the_Ixtetro_window_on_MainPage()
    {
        var window = Services().GetRequiredService<IApplication>().CreateWindow(null);

        Assert.Equal(("Ixtetro", 360d, 560d), (window.Title, window.MinimumWidth, window.MinimumHeight));
        Assert.IsType<MainPage>(window.Page);
    }

    [Fact]
    public async Task Loading_requests_the_server_page_with_the_app_token_and_no_dev_tools()
    {
        var shell = await StartAsync();

        var token = ClientPlatformDetector.AppUserAgentToken(ClientPlatform.Windows, AppVersion.Parse("1.0.0+1")!);
        Assert.EndsWith(" " + token, Server.Requests("/").Single());
        Assert.True(shell.WebView.IsVisible);
        Assert.False(((WebView2)shell.WebView.Handler!.PlatformView!).CoreWebView2.Settings.AreDevToolsEnabled);
    }

    [Fact]
    public async Task Offline_shows_the_panel_and_Retry_loads_the_same_url_again()
    {
        var shell = await StartAsync();

        await shell.WebView.FollowLinkAsync(Server.Address + "gone");
        Assert.True(shell.Offline.IsVisible);
        Assert.False(shell.WebView.IsVisible);

        shell.Offline.Children.OfType<Button>().Single().SendClicked();
        await Until(() => Server.Requests("/gone").Count == 2);
    }

    [Fact]
    public async Task Links_load_in_app_open_outside_or_download_and_new_windows_follow_them()
    {
        var shell = await StartAsync();
        var core = ((WebView2)shell.WebView.Handler!.PlatformView!).CoreWebView2;

        await shell.WebView.FollowLinkAsync(Server.Address + "second");
        Assert.Single(Server.Requests("/second"));
        await shell.WebView.FollowLinkAsync("https://example.org/help");
        Assert.Contains("Launcher opens https://example.org/help", launcher.ToString());
        await shell.WebView.FollowLinkAsync(Server.Address + "downloads/ixtetro-1.1.0.msix");
        await Until(() => launcher.ToString().Contains(Path.Combine(FileSystem.CacheDirectory, "ixtetro-1.1.0.msix") + " ("));

        Assert.True(core.RequestNewWindow(Server.Address + "third"));
        Assert.True(core.RequestNewWindow("mailto:team@example.org"));
        await Until(() => Server.Requests("/third").Count == 1 && launcher.ToString().Contains("Launcher opens mailto:team@example.org"));
    }

    [Fact]
    public async Task A_failed_download_opens_the_link_instead()
    {
        var link = new Uri(Server.Address, "downloads/gone.msix");

        await Services().GetRequiredService<AppUpdater>().InstallAsync(link);

        Assert.Contains($"Launcher opens {link}", launcher.ToString());
    }

    [Theory]
    [InlineData("about:blank", NavigationTarget.App)]
    [InlineData("https://app.example/events/7", NavigationTarget.App)]
    [InlineData("https://app.example/downloads/ixtetro.msix", NavigationTarget.Download)]
    [InlineData("http://app.example/downloads/ixtetro.msix", NavigationTarget.App)]
    [InlineData("https://other.example/downloads/ixtetro.msix", NavigationTarget.External)]
    [InlineData("mailto:team@app.example", NavigationTarget.External)]
    public void Classify_sorts_links(string url, object target)
    {
        Assert.Equal(target, AppNavigation.Classify(new Uri(url), new Uri("https://app.example/")));
    }

    [Fact]
    public async Task Update_asks_Later_is_remembered_and_Update_installs()
    {
        var services = Services();
        var (page, updater) = (services.GetRequiredService<MainPage>(), services.GetRequiredService<AppUpdater>());
        var (alerts, answer) = (new List<string>(), false);
        page.AlertHandler = (_, text, _, _) =>
        {
            alerts.Add(text);
            return Task.FromResult(answer);
        };
        Preferences.Default.Set("update-dismissed", "");
        Server.Version = "{'web':{'version':'1.1.0','build':5},'windows':{'version':'1.1.0','build':5,'downloadUrl':'/downloads/ixtetro-1.1.0.msix'}}";

        await updater.CheckAsync(page);
        await updater.CheckAsync(page);
        Assert.Contains("1.1.0 (Build 5)", Assert.Single(alerts));
        Assert.Equal("1.1.0+5", Preferences.Default.Get("update-dismissed", ""));

        Preferences.Default.Set("update-dismissed", "");
        answer = true;
        await updater.CheckAsync(page);
        Assert.Equal(2, alerts.Count);
        Assert.Contains(Path.Combine(FileSystem.CacheDirectory, "ixtetro-1.1.0.msix") + " (", launcher.ToString());
    }

    [Theory]
    [InlineData("{'web':{'version':'1.0.0','build':1},'windows':{'version':'0.9.0','build':9,'downloadUrl':'/downloads/old.msix'}}")]
    [InlineData("{'web':{'version':'1.0.0','build':1},'windows':{'version':'1.0.0','build':1,'downloadUrl':'/downloads/same.msix'}}")]
    [InlineData("{'web':{'version':'2.0.0','build':1},'windows':{'version':'2.0.0','build':1}}")]
    [InlineData("<html>not json</html>")]
    public async Task Update_asks_nothing_without_a_newer_downloadable_release(string versions)
    {
        var services = Services();
        var page = services.GetRequiredService<MainPage>();
        page.AlertHandler = (_, _, _, _) => throw new InvalidOperationException("asked");
        Preferences.Default.Set("update-dismissed", "");
        Server.Version = versions;

        await services.GetRequiredService<AppUpdater>().CheckAsync(page);
    }

    [Fact]
    public async Task Back_goes_back_in_the_WebView_while_it_can()
    {
        var shell = await StartAsync();
        Assert.False(shell.Page.SendBackButtonPressed());

        await shell.WebView.FollowLinkAsync(Server.Address + "second");
        Assert.True(shell.Page.SendBackButtonPressed());
        await Until(() => Server.Requests("/").Count == 2);
        Assert.False(shell.WebView.CanGoBack);
    }

    // The Ixtetro server's part: pages, api/version and downloads; paths with "gone" answer 503.
    private sealed class LoopbackServer
    {
        private readonly HttpListener listener = new();
        private readonly List<(string Path, string? UserAgent)> requests = [];

        public LoopbackServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = new Uri($"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/");
            probe.Stop();
            listener.Prefixes.Add(Address.ToString());
            listener.Start();
            Environment.SetEnvironmentVariable("IXTETRO_SERVER", Address.ToString());
            _ = ServeAsync();
        }

        public Uri Address { get; }
        public string Version { get; set; } = "{}";

        public void Clear()
        {
            lock (requests)
                requests.Clear();
        }

        public List<string?> Requests(string path)
        {
            lock (requests)
                return requests.Where(r => r.Path == path).Select(r => r.UserAgent).ToList();
        }

        private async Task ServeAsync()
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                var path = context.Request.Url!.AbsolutePath;
                lock (requests)
                    requests.Add((path, context.Request.UserAgent));
                context.Response.StatusCode = path.Contains("gone") ? 503 : 200;
                var body = Encoding.UTF8.GetBytes(path == "/api/version" ? Version.Replace('\'', '"') : $"<html>{path}</html>");
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        }
    }
}

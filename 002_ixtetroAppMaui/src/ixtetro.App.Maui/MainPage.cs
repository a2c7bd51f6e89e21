/*
 * Hosts the web app in a WebView, with a loading spinner and an offline panel stacked in one grid,
 * and switches which of them is visible. Loading starts once the platform view exists and has been
 * configured. Navigations that the classifier does not call in-app are cancelled and passed to
 * OpenAsync, which loads, installs or launches them. The update check runs once, after the first
 * successful page. A failed in-app load shows the offline panel, whose retry button reloads the
 * last URL.
 */
using Microsoft.Maui.ApplicationModel;

namespace ixtetro.App.Maui;

public sealed class MainPage : ContentPage
{
    private static readonly Color Navy = Color.FromArgb("#03173D");
    private static readonly Color Primary = Color.FromArgb("#6271F6");
    private readonly AppUpdater updater;
    private readonly WebView webView = new() { BackgroundColor = Colors.White };
    private readonly ActivityIndicator loading = new()
    {
        IsRunning = true,
        Color = Primary,
        WidthRequest = 48,
        HeightRequest = 48,
        HorizontalOptions = LayoutOptions.Center,
        VerticalOptions = LayoutOptions.Center,
    };
    private readonly VerticalStackLayout offline;
    private bool started;
    private bool updateChecked;
    /// <summary>
    /// Holds the last URL that succeeded or failed in-app, starting at the server root; the first
    /// load and Retry both use it.
    /// </summary>
    private string lastUrl = AppConfig.Server.ToString();

    public MainPage(AppUpdater updater)
    {
        this.updater = updater;
        Title = "Ixtetro";
        BackgroundColor = Navy;
        SafeAreaEdges = SafeAreaEdges.All;
        var retry = new Button { Text = AppTexts.Retry, BackgroundColor = Primary, TextColor = Colors.White, CornerRadius = 8, Padding = new Thickness(24, 12), HorizontalOptions = LayoutOptions.Center };
        retry.Clicked += (_, _) => Load(lastUrl);
        offline = new()
        {
            IsVisible = false,
            Spacing = 16,
            Padding = new Thickness(32),
            MaximumWidthRequest = 420,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                new Label { Text = AppTexts.OfflineTitle, FontSize = 22, FontAttributes = FontAttributes.Bold, TextColor = Navy, HorizontalTextAlignment = TextAlignment.Center },
                new Label { Text = AppTexts.OfflineText, FontSize = 16, TextColor = Color.FromArgb("#2D2D2D"), HorizontalTextAlignment = TextAlignment.Center },
                retry,
            },
        };
        webView.Navigating += OnNavigating;
        webView.Navigated += OnNavigated;
        webView.HandlerChanged += OnWebViewHandlerChanged;

        Content = new Grid
        {
            BackgroundColor = Colors.White,
            Children = { webView, loading, offline },
        };
    }
    /// <summary>
    /// Back moves through the web history first; the page's default back handling runs only when
    /// there is no history.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        if (webView.CanGoBack)
        {
            webView.GoBack();
            return true;
        }

        return base.OnBackButtonPressed();
    }

    private async void OnNavigating(object? sender, WebNavigatingEventArgs e)
    {
        if (!Uri.TryCreate(e.Url, UriKind.Absolute, out var uri) || AppNavigation.Classify(uri, AppConfig.Server) == NavigationTarget.App)
            return;
        e.Cancel = true;
        await OpenAsync(uri);
    }

    private async void OnWebViewHandlerChanged(object? sender, EventArgs e)
    {
        // HandlerChanged can fire more than once, and has no platform view while the handler is
        // detached; the flag makes configuration and the first load happen only once.
        if (started || webView.Handler?.PlatformView is null)
            return;
        started = true;
        try
        {
            await PlatformWebView.ConfigureAsync(webView, AppConfig.UserAgentToken, OpenAsync);
        }
        finally
        {
            // This sits in finally so the first page loads even when configuring the platform web
            // view throws.
            Load(lastUrl);
        }
    }

    private void Load(string url)
    {
        offline.IsVisible = false;
        loading.IsVisible = true;
        webView.IsVisible = true;
        webView.Source = new UrlWebViewSource { Url = url };
    }

    private void OnNavigated(object? sender, WebNavigatedEventArgs e)
    {
        // OnNavigating has already rerouted cancelled navigations, so they leave the spinner and
        // panels as they are.
        if (e.Result == WebNavigationResult.Cancel)
            return;
        loading.IsVisible = false;
        if (e.Result == WebNavigationResult.Success)
        {
            lastUrl = e.Url;
            offline.IsVisible = false;
            webView.IsVisible = true;
            if (!updateChecked)
            {
                updateChecked = true;
                // Runs without being awaited; the flag is set first so later successful
                // navigations never start a second check.
                _ = updater.CheckAsync(this);
            }
        }
        else if (Uri.TryCreate(e.Url, UriKind.Absolute, out var uri) && AppNavigation.Classify(uri, AppConfig.Server) == NavigationTarget.App)
        {
            // Only failed in-app URLs show the offline panel; a failed external URL leaves the
            // current view unchanged.
            lastUrl = e.Url;
            webView.IsVisible = false;
            offline.IsVisible = true;
        }
    }

    private async Task OpenAsync(Uri uri)
    {
        switch (AppNavigation.Classify(uri, AppConfig.Server))
        {
            case NavigationTarget.App:
                Load(uri.ToString());
                break;
            case NavigationTarget.Download:
                await updater.InstallAsync(uri);
                break;
            default:
                // Errors from the system launcher are swallowed, so a link that cannot be opened
                // does nothing.
                try { await Launcher.Default.OpenAsync(uri); } catch (Exception) { }
                break;
        }
    }
}

// Stand-in for Windows running the Ixtetro app, on the console: it does the host's part only. It creates the app's
// window, gives each WebView a WebView2 (as MAUI's Windows handler does), prints navigations and what the page
// shows, answers alerts, and passes typed links, new-window requests, clicks and the back button to the app.
using ixtetro.App.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.UI.Xaml.Controls;

var gate = new Lock();
var pages = new Dictionary<WebView, string>();
TaskCompletionSource<bool>? alert = null;

var window = MauiProgram.CreateMauiApp().Services.GetRequiredService<IApplication>().CreateWindow(null);
var page = (ContentPage)window.Page;
Console.WriteLine($"Window \"{window.Title}\", at least {window.MinimumWidth} x {window.MinimumHeight}");
page.AlertHandler = (title, text, accept, cancel) =>
{
    lock (gate)
    {
        Console.WriteLine($"Alert \"{title}\": {text}\n  y: {accept}, anything else: {cancel}");
        alert = new TaskCompletionSource<bool>();
        return alert.Task;
    }
};
var webViews = Shown(page.Content).OfType<WebView>().ToList();
foreach (var webView in webViews)
{
    webView.Navigated += (_, e) =>
    {
        lock (gate)
        {
            if (e.Result != WebNavigationResult.Cancel)
                pages[webView] = e.Url;
            Console.WriteLine($"Navigated to {e.Url}: {e.Result}");
            Show();
        }
    };
    webView.Handler = new ViewHandler(new WebView2());
}

while (Console.ReadLine() is { } line)
{
    TaskCompletionSource<bool>? answered;
    lock (gate)
        (answered, alert) = (alert, null);
    if (answered is not null)
    {
        answered.SetResult(line.Trim() == "y");
        continue;
    }
    var parts = line.Trim().Split(' ', 2);
    var argument = parts.ElementAtOrDefault(1)?.Trim() ?? "";
    switch (parts[0])
    {
        case "go":
            await webViews[0].FollowLinkAsync(argument);
            continue;
        case "popup":
            var handled = ((WebView2)webViews[0].Handler!.PlatformView!).CoreWebView2.RequestNewWindow(argument);
            Console.WriteLine($"New window handled by the app: {handled}");
            break;
        case "click":
            var button = Shown(page.Content).OfType<Button>().FirstOrDefault(b => b.Text == argument);
            if (button is null)
                Console.WriteLine($"No visible button \"{argument}\"");
            else
                button.SendClicked();
            break;
        case "back":
            Console.WriteLine($"Back handled by the app: {page.SendBackButtonPressed()}");
            break;
        case "show":
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("Commands: go URL | popup URL | click TEXT | back | show | quit");
            continue;
    }
    Show();
}

void Show()
{
    lock (gate)
        Console.WriteLine("The page shows:" + string.Concat(Shown(page.Content).Select(view => "\n  " + view switch
        {
            WebView webView => $"web page {pages.GetValueOrDefault(webView, "(none yet)")}",
            ActivityIndicator => "loading spinner",
            Label label => $"label \"{label.Text}\"",
            Button button => $"button \"{button.Text}\"",
            _ => view.GetType().Name,
        })));
}

static IEnumerable<View> Shown(View? view) =>
    view is null || !view.IsVisible ? [] : view is Layout layout ? layout.Children.SelectMany(Shown) : [view];

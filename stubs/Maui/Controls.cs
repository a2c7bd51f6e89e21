// Stand-in for .NET MAUI's pages, layouts and controls on Windows: they hold what the app sets, and a host
// reads them, gives a view its handler, raises a button's click or the back button, and answers alerts.
using Microsoft.Maui.Graphics;

namespace Microsoft.Maui
{
    public enum TextAlignment { Start, Center, End }

    public enum SafeAreaEdges { None, All }

    public readonly record struct Thickness(double Horizontal, double Vertical)
    {
        public Thickness(double uniform) : this(uniform, uniform) { }
    }

    // Joins a view to the control that shows it on the platform.
    public sealed class ViewHandler(object platformView)
    {
        public object? PlatformView { get; } = platformView;
    }
}

namespace Microsoft.Maui.Controls
{
    public enum LayoutOptions { Fill, Start, Center, End }

    public enum FontAttributes { None, Bold, Italic }

    public class VisualElement
    {
        private ViewHandler? handler;

        public event EventHandler? HandlerChanged;

        public ViewHandler? Handler
        {
            get => handler;
            set
            {
                handler = value;
                HandlerChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsVisible { get; set; } = true;
        public Color? BackgroundColor { get; set; }
        public double WidthRequest { get; set; }
        public double HeightRequest { get; set; }
        public double MaximumWidthRequest { get; set; }
    }

    public class View : VisualElement
    {
        public LayoutOptions HorizontalOptions { get; set; }
        public LayoutOptions VerticalOptions { get; set; }
    }

    public class Page : VisualElement
    {
        public string? Title { get; set; }
        public SafeAreaEdges SafeAreaEdges { get; set; }

        // Whoever hosts the page shows an alert with title, text, accept and cancel buttons and answers it.
        public Func<string, string, string, string, Task<bool>>? AlertHandler { get; set; }

        // With no host, nobody answers and the alert stays open.
        public Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel) =>
            AlertHandler?.Invoke(title, message, accept, cancel) ?? new TaskCompletionSource<bool>().Task;

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        protected virtual bool OnBackButtonPressed() => false;
    }

    public class ContentPage : Page
    {
        public View? Content { get; set; }
    }

    public class Layout : View
    {
        public List<View> Children { get; } = [];
        public Thickness Padding { get; set; }
    }

    public class Grid : Layout;

    public class VerticalStackLayout : Layout
    {
        public double Spacing { get; set; }
    }

    public class Label : View
    {
        public string? Text { get; set; }
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public Color? TextColor { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
    }

    public class Button : View
    {
        public event EventHandler? Clicked;

        public string? Text { get; set; }
        public Color? TextColor { get; set; }
        public int CornerRadius { get; set; }
        public Thickness Padding { get; set; }

        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class ActivityIndicator : View
    {
        public bool IsRunning { get; set; }
        public Color? Color { get; set; }
    }
}

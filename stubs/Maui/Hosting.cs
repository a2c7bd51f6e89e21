// Stand-in for .NET MAUI's app start on Windows (MauiApp, Application, Window): the app resolves from a real
// service provider as IApplication, so that a host can create its window.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace Microsoft.Maui
{
    public interface IActivationState;

    public interface IApplication
    {
        Window CreateWindow(IActivationState? activationState);
    }
}

namespace Microsoft.Maui.Hosting
{
    public sealed class MauiApp(IServiceProvider services)
    {
        public IServiceProvider Services { get; } = services;

        public static MauiAppBuilder CreateBuilder() => new();
    }

    public sealed class MauiAppBuilder
    {
        public IServiceCollection Services { get; } = new ServiceCollection();

        public MauiAppBuilder UseMauiApp<TApp>() where TApp : class, IApplication
        {
            Services.AddSingleton<IApplication, TApp>();
            return this;
        }

        public MauiApp Build() => new(Services.BuildServiceProvider());
    }
}

namespace Microsoft.Maui.Controls
{
    public abstract class Application : IApplication
    {
        protected abstract Window CreateWindow(IActivationState? activationState);

        Window IApplication.CreateWindow(IActivationState? activationState) => CreateWindow(activationState);
    }

    public class Window(Page page)
    {
        public Page Page { get; } = page;
        public string? Title { get; set; }
        public double MinimumWidth { get; set; }
        public double MinimumHeight { get; set; }
    }
}

/*
 * Builds the app: one shared HttpClient with a 20-second timeout, injected into the single
 * AppUpdater, and a new MainPage each time one is resolved.
 */
using Microsoft.Maui.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace ixtetro.App.Maui;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<IxtetroApplication>();
        builder.Services.AddSingleton(new HttpClient { Timeout = TimeSpan.FromSeconds(20) });
        builder.Services.AddSingleton<AppUpdater>();
        builder.Services.AddTransient<MainPage>();
        return builder.Build();
    }
}

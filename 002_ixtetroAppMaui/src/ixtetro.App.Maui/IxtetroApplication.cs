using Microsoft.Extensions.DependencyInjection;

namespace ixtetro.App.Maui;

/// <summary>
/// Opens one window per activation around a MainPage taken from the service container, with a title
/// and a minimum size of 360 by 560.
/// </summary>
public sealed class IxtetroApplication(IServiceProvider services) : Application
{
    protected override Window CreateWindow(IActivationState? activationState) =>
        new(services.GetRequiredService<MainPage>())
        {
            Title = "Ixtetro",
            MinimumWidth = 360,
            MinimumHeight = 560,
        };
}

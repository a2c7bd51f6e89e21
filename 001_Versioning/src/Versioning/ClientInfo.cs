namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Plattform und Installation des laufenden Clients.
/// </summary>
public sealed record ClientInfo(
  ClientPlatform Platform,
  /// <summary>
  ///   Plattform der Shell, wenn der Client eine ist.
  /// </summary>
  ClientPlatform? AppPlatform = null,
  AppVersion? AppVersion = null) {

  /// <summary>
  ///   Eine auf Android oder Windows installierte App aktualisiert sich selbst
  ///   und soll keine Installationsempfehlung bekommen.
  /// </summary>
  public bool IsNativeApp =>
    this.AppPlatform is not null;

  /// <summary>
  /// Every non-shell client gets the web install, including iOS and Other.
  /// </summary>
  public bool OffersWebAppInstall =>
    !this.IsNativeApp;
}

namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Plattform, auf der der Client läuft.
/// </summary>
public enum ClientPlatform : int {
  /// <summary>
  /// 0 is default(ClientPlatform) and the fallback for unrecognised platforms.
  /// </summary>
  Other = 0,
  Android = 1,
  Windows = 2,
  Ios = 3,
}

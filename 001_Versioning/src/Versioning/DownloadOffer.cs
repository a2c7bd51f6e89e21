namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Eins der im Versionsserver hinterlegten Downloads.
/// </summary>
public sealed record DownloadOffer(ClientPlatform Platform,
                                   AppRelease Release,
                                   bool IsRecommended);

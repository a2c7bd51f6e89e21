namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Antwort des Versionsservers.
/// </summary>
public sealed record VersionResponse(AppRelease Web,
                                     AppRelease? Android = null,
                                     AppRelease? Windows = null);

/// <summary>
///   Veröffentlichte Version einer einzelnen Anwendung.
/// </summary>
public sealed record AppRelease(string Version,
                                int Build,
                                string? DownloadUrl = null,
                                long? Size = null);

using System.Collections.Generic;
using System.Linq;

namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Aktion, die der Client anbietet, um den Nutzer zur App zu bringen.
/// </summary>
public sealed record AppDownloadPlan(
  ClientInfo Client,
  /// <summary>
  ///   Einträge absteigend nach Empfehlung sortiert, also bevorzugt die
  ///   Plattform des Clients.
  /// </summary>
  IReadOnlyList<DownloadOffer> Offers,
  /// <summary>
  ///   Installierte Shell, wenn der Client keine Shell ist.
  /// </summary>
  AppRelease? InstalledAppRelease = null,
  /// <summary>
  ///   Die installierte Shell ist älter als im Versionsserver veröffentlicht.
  /// </summary>
  bool InstalledAppHasUpdate = false) {

  /// <summary>
  ///   Bevorzugtes Download für die Plattform des Clients, falls verfügbar.
  /// </summary>
  public DownloadOffer? Recommended =>
    this.Offers.FirstOrDefault(offer => offer.IsRecommended);

  /// <summary>
  ///   <c>null</c>, wenn der Versionsserver keines der hinterlegten Downloads
  ///   anbietet, also nichts zu empfehlen ist.
  /// </summary>
  public static AppDownloadPlan? Create(ClientInfo client,
                                        VersionResponse versions) {
    // A shell gets no offers, only its own platform's release and the update flag.
    if(client.IsNativeApp) {
      // Detect only produces Android or Windows shells, so any non-Android shell reads the Windows
      // release.
      AppRelease? release = client.AppPlatform == ClientPlatform.Android
        ? versions.Android
        : versions.Windows;
      // A missing release means no update. A missing client version compares as 0.0.0+0, so any
      // valid release counts as newer.
      bool hasUpdate = release is null
        ? false
        : AppVersion.Of(release).IsNewerThan(client.AppVersion ?? AppVersion.Unknown);

      return new AppDownloadPlan(client, System.Array.Empty<DownloadOffer>(),
                                 release, hasUpdate);
    }

    var offers = new List<DownloadOffer>();

    // Only releases that have a download URL become offers.
    if(versions.Android?.DownloadUrl is not null) {
      offers.Add(new DownloadOffer(ClientPlatform.Android, versions.Android,
                                   client.Platform == ClientPlatform.Android));
    }

    if(versions.Windows?.DownloadUrl is not null) {
      offers.Add(new DownloadOffer(ClientPlatform.Windows, versions.Windows,
                                   client.Platform == ClientPlatform.Windows));
    }

    // null tells the caller that nothing can be offered.
    if(offers.Count == 0) {
      return null;
    }

    // The sort is stable, so the recommended offer comes first and Android stays ahead of Windows
    // otherwise.
    return new AppDownloadPlan(client,
                               offers.OrderByDescending(offer => offer.IsRecommended).ToList());
  }
}

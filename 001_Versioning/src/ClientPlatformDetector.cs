/*
 * Works out the client platform from a reported hint, the User-Agent header and a touch-point
 * count, and builds the User-Agent token that the app's WebView shells send. Detect looks for that
 * token first; on a match the client is a native shell, and the result carries its platform and
 * parsed version. Otherwise DetectPlatform uses the hint, or else scans the User-Agent, and the
 * shell platform and version stay null. AppUserAgentToken and AppMarker must keep the same format.
 */
using System;
using System.Text.RegularExpressions;

namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Bestimmt die Clientplattform.
/// </summary>
public static class ClientPlatformDetector {

  /// <summary>
  ///   Produktname im User-Agent der WebView-Shells.
  /// </summary>
  public const string AppUserAgentProduct = "IxtetroApp";

  /// <summary>
  ///   User-Agent-Zeichenkette, die eine WebView-Shell an Webanfragen anhängt.
  /// </summary>
  public static string AppUserAgentToken(ClientPlatform platform, AppVersion version) {
    // Android with version 1.2.0, build 5 yields IxtetroApp/Android/1.2.0+5, because
    // AppVersion.ToString writes Number+Build; AppMarker reads this back.
    return $"{ClientPlatformDetector.AppUserAgentProduct}/{platform}/{version}";
  }

  /// <summary>
  /// Only Android or Windows tokens match, ignoring case, so a token built for Ios or Other falls
  /// back to DetectPlatform; the version group needs a leading digit.
  /// </summary>
  private static readonly Regex AppMarker = new(
    $@"{ClientPlatformDetector.AppUserAgentProduct}/(?<platform>Android|Windows)/"
    + @"(?<version>[0-9][0-9.+]*)",
    RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

  /// <summary>
  ///   platformHint: vom Client gemeldete Plattform, hat Vorrang vor dem User-Agent.
  ///   userAgent: HTTP-Request-Header User-Agent.
  ///   maxTouchPoints: unterscheidet iPads, die sich als Macintosh ausgeben.
  /// </summary>
  public static ClientInfo Detect(string? platformHint, string? userAgent,
                                  int maxTouchPoints = 0) {
    Match match = userAgent is not null
                    ? ClientPlatformDetector.AppMarker.Match(userAgent)
                    : Match.Empty;

    if(match.Success) {
      ClientPlatform appPlatform =
        match.Groups["platform"].Value.Equals("Android", StringComparison.OrdinalIgnoreCase)
          ? ClientPlatform.Android
          : ClientPlatform.Windows;

      // A captured 1.2+3+4 fails because 3+4 is not an integer, so Unknown is used instead.
      return new ClientInfo(appPlatform, appPlatform,
                            AppVersion.Parse(match.Groups["version"].Value)
                            ?? AppVersion.Unknown);
    }

    return new ClientInfo(ClientPlatformDetector.DetectPlatform(platformHint, userAgent,
                                                                maxTouchPoints),
                          null, null);
  }

  private static ClientPlatform DetectPlatform(string? platformHint, string? userAgent,
                                               int maxTouchPoints) {
    // Trimming spaces and then quotes lets a quoted value such as "Android" match.
    string? hint = platformHint?.Trim().Trim('"');

    if(!string.IsNullOrEmpty(hint)) {
      return hint.ToUpperInvariant() switch {
        "ANDROID" => ClientPlatform.Android,
        "WINDOWS" => ClientPlatform.Windows,
        "IOS" => ClientPlatform.Ios,
        _ => ClientPlatform.Other,
      };
    }

    // Runs before the Android and Windows NT tests, so a Windows Phone agent naming either is
    // still reported as Other.
    if(string.IsNullOrEmpty(userAgent) ||
       ClientPlatformDetector.Contains(userAgent, "Windows Phone")) {
      return ClientPlatform.Other;
    }

    if(ClientPlatformDetector.Contains(userAgent, "Android")) {
      return ClientPlatform.Android;
    }

    if(ClientPlatformDetector.Contains(userAgent, "iPhone") ||
       ClientPlatformDetector.Contains(userAgent, "iPad") ||
       ClientPlatformDetector.Contains(userAgent, "iPod") ||
       (ClientPlatformDetector.Contains(userAgent, "Macintosh") && maxTouchPoints > 1)) {
      return ClientPlatform.Ios;
    }

    return ClientPlatformDetector.Contains(userAgent, "Windows NT")
      ? ClientPlatform.Windows
      : ClientPlatform.Other;
  }

  private static bool Contains(string userAgent, string value) {
    return userAgent.Contains(value, StringComparison.OrdinalIgnoreCase);
  }
}

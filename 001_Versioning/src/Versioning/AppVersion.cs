using System;
using System.Globalization;
using System.Reflection;

namespace ixtetro.App.UI.Shared.Versioning;

/// <summary>
///   Strukturierte App-Version. Der Vergleich berücksichtigt die Versionsnummer
///   vor der Build-Nummer.
/// </summary>
public sealed record AppVersion(Version Version, int Build)
  : IComparable<AppVersion> {

  /// <summary>
  ///   Platzhalter, wenn weder Assembly noch Versionsserver eine Version liefern.
  /// </summary>
  public static AppVersion Unknown { get; } = new(new Version(0, 0, 0), 0);

  /// <summary>
  /// ToString(3) requires a Build component. Normalize guarantees one for parsed versions.
  /// </summary>
  public string Number =>
    this.Version.ToString(3);

  public string Display =>
    this.Build > 0
      ? $"{this.Number} (Build {this.Build})"
      : this.Number;

  /// <summary>
  ///   Liest die Version der laufenden Anwendung. Die Build-Nummer steckt im
  ///   zusätzlichen Abschnitt der <c>InformationalVersion</c>.
  /// </summary>
  public static AppVersion Of(Assembly assembly) {
    // A missing attribute or unparsable text yields Unknown, e.g. "2.0.1+57" gives 2.0.1, build
    // 57.
    return Parse(assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                   ?.InformationalVersion)
           ?? Unknown;
  }

  public static AppVersion Of(AppRelease release) {
    if(!Version.TryParse(release.Version, out Version? version)) {
      return Unknown;
    }

    return new AppVersion(Normalize(version), release.Build);
  }

  public static AppVersion? Parse(string? value) {
    if(string.IsNullOrWhiteSpace(value)) {
      return null;
    }

    // Splits only at the first '+'. "2.0.1" keeps build 0.
    string[] parts = value.Trim().Split('+', 2);
    int build = 0;

    // NumberStyles.None rejects signs and spaces. A bad or overflowing build fails the whole
    // value.
    if(!Version.TryParse(parts[0], out Version? version) ||
       (parts.Length == 2 && !int.TryParse(parts[1], NumberStyles.None,
                                           CultureInfo.InvariantCulture, out build))) {
      return null;
    }

    return new AppVersion(Normalize(version), build);
  }

  // Version.Parse liefert für "2.0.1" eine Revision von -1, was beim
  // Vergleich als älter gegenüber einer expliziten 2.0.1.0 gilt.
  private static Version Normalize(Version version) {
    return new Version(version.Major, version.Minor, Math.Max(version.Build, 0));
  }

  public bool IsNewerThan(AppVersion other) {
    return this.CompareTo(other) > 0;
  }

  public int CompareTo(AppVersion? other) {
    if(other is null) {
      // Any version sorts after null.
      return 1;
    }

    int byVersion = this.Version.CompareTo(other.Version);
    // Build only breaks ties, e.g. 2.0.1+9 is older than 2.0.2+1.
    return byVersion != 0 ? byVersion : this.Build.CompareTo(other.Build);
  }

  public override string ToString() {
    // Always writes the build, even 0, e.g. "2.0.1+0". Parse reads this form back.
    return $"{this.Number}+{this.Build}";
  }
}

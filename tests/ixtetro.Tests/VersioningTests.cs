using ixtetro.App.UI.Shared.Versioning;

namespace ixtetro.Tests;

public class VersioningTests {
  private const string AndroidChrome =
    "Mozilla/5.0 (Linux; Android 14; Pixel 8) AppleWebKit/537.36 Chrome/131.0 Mobile Safari/537.36";

  [Theory]
  [InlineData("Mozilla/5.0 (Linux; Android 14; wv) IxtetroApp/Android/2.0.1+57", ClientPlatform.Android)]
  [InlineData("Mozilla/5.0 (Windows NT 10.0; Win64; x64) Edg/131.0 IxtetroApp/Windows/2.0.1+57",
              ClientPlatform.Windows)]
  public void Detect_reads_platform_and_version_of_the_app_marker(string userAgent,
                                                                  ClientPlatform platform) {
    ClientInfo client = ClientPlatformDetector.Detect("iOS", userAgent);

    Assert.Equal(new ClientInfo(platform, platform, new AppVersion(new Version(2, 0, 1), 57)), client);
    Assert.True(client.IsNativeApp);
  }

  [Theory]
  [InlineData("\"Windows\"", ClientPlatform.Windows)]
  [InlineData(" android ", ClientPlatform.Android)]
  [InlineData("iOS", ClientPlatform.Ios)]
  [InlineData("Linux", ClientPlatform.Other)]
  public void Detect_prefers_the_platform_hint_to_the_user_agent(string hint, ClientPlatform platform) {
    Assert.Equal(new ClientInfo(platform), ClientPlatformDetector.Detect(hint, "Mozilla/5.0 (iPhone)"));
  }

  [Theory]
  [InlineData(AndroidChrome, 0, ClientPlatform.Android)]
  [InlineData("Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X)", 0, ClientPlatform.Ios)]
  [InlineData("Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X)", 0, ClientPlatform.Ios)]
  [InlineData("Mozilla/5.0 (Macintosh; Intel Mac OS X 10_15_7)", 5, ClientPlatform.Ios)]
  [InlineData("Mozilla/5.0 (Macintosh; Intel Mac OS X 10_15_7)", 0, ClientPlatform.Other)]
  [InlineData("Mozilla/5.0 (Windows NT 10.0; Win64; x64)", 0, ClientPlatform.Windows)]
  [InlineData("Mozilla/5.0 (Windows Phone 10.0; Android 6.0.1; Lumia 950)", 0, ClientPlatform.Other)]
  [InlineData(null, 0, ClientPlatform.Other)]
  public void Detect_falls_back_to_the_user_agent(string? userAgent, int maxTouchPoints,
                                                  ClientPlatform platform) {
    Assert.Equal(new ClientInfo(platform), ClientPlatformDetector.Detect(null, userAgent, maxTouchPoints));
  }

  [Fact]
  public void AppUserAgentToken_is_read_back_by_Detect() {
    AppVersion version = AppVersion.Parse("1.4.2+31")!;
    string token = ClientPlatformDetector.AppUserAgentToken(ClientPlatform.Windows, version);

    ClientInfo client = ClientPlatformDetector.Detect(null, $"Mozilla/5.0 (Windows NT 10.0) {token}");

    Assert.Equal(ClientPlatform.Windows, client.AppPlatform);
    Assert.Equal(version, client.AppVersion);
  }

  [Theory]
  [InlineData("2.0.1+57", 57)]
  [InlineData(" 2.0.1 ", 0)]
  public void Parse_reads_version_and_build(string value, int build) {
    Assert.Equal(new AppVersion(new Version(2, 0, 1), build), AppVersion.Parse(value));
  }

  [Theory]
  [InlineData(null)]
  [InlineData("latest")]
  [InlineData("2.0.1+beta")]
  public void Parse_gives_null_for_bad_input(string? value) {
    Assert.Null(AppVersion.Parse(value));
  }

  [Fact]
  public void Of_a_release_with_a_bad_version_is_Unknown() {
    Assert.Same(AppVersion.Unknown, AppVersion.Of(new AppRelease("next", 3)));
  }

  [Fact]
  public void Versions_order_by_number_before_build() {
    Assert.True(AppVersion.Parse("2.0.2+1")!.IsNewerThan(AppVersion.Parse("2.0.1+57")!));
    Assert.True(AppVersion.Parse("2.0.1+58")!.IsNewerThan(AppVersion.Parse("2.0.1+57")!));
    Assert.False(AppVersion.Parse("2.0.1+57")!.IsNewerThan(AppVersion.Parse("2.0.1+57")!));
  }

  [Fact]
  public void Display_shows_the_build_only_when_there_is_one() {
    Assert.Equal("2.0.1 (Build 57)", AppVersion.Parse("2.0.1+57")!.Display);
    Assert.Equal("2.0.1", AppVersion.Parse("2.0.1")!.Display);
  }

  [Fact]
  public void A_version_without_revision_equals_the_same_with_revision_zero() {
    Assert.Equal(AppVersion.Parse("2.0.1.0"), AppVersion.Parse("2.0.1"));
    Assert.Equal(0, AppVersion.Of(new AppRelease("2.0.1", 5)).CompareTo(AppVersion.Parse("2.0.1.0+5")));
  }

  private static readonly AppRelease Web = new("2.1.0", 60);
  private static readonly AppRelease Android = new("2.0.1", 57, "/downloads/ixtetro.apk");
  private static readonly AppRelease Windows = new("2.0.0", 52, "/downloads/ixtetro.msix");

  [Fact]
  public void Create_offers_a_browser_the_published_downloads_its_own_platform_first() {
    ClientInfo client = ClientPlatformDetector.Detect(null, "Mozilla/5.0 (Windows NT 10.0; Win64; x64)");

    AppDownloadPlan plan = AppDownloadPlan.Create(client, new VersionResponse(Web, Android, Windows))!;

    Assert.Equal(new[] { new DownloadOffer(ClientPlatform.Windows, Windows, true),
                         new DownloadOffer(ClientPlatform.Android, Android, false) },
                 plan.Offers);
    Assert.Equal(ClientPlatform.Windows, plan.Recommended?.Platform);
    Assert.Null(plan.InstalledAppRelease);
  }

  [Fact]
  public void Create_offers_only_releases_with_a_download_url() {
    ClientInfo client = ClientPlatformDetector.Detect(null, AndroidChrome);

    AppDownloadPlan plan = AppDownloadPlan.Create(client,
                                                  new VersionResponse(Web, Android, Windows with {
                                                    DownloadUrl = null,
                                                  }))!;

    Assert.Equal(new[] { new DownloadOffer(ClientPlatform.Android, Android, true) }, plan.Offers);
    Assert.Null(AppDownloadPlan.Create(client, new VersionResponse(Web, Android with {
      DownloadUrl = null,
    })));
  }

  [Theory]
  [InlineData("IxtetroApp/Windows/1.9.0+80", true)]
  [InlineData("IxtetroApp/Windows/2.0.0+52", false)]
  [InlineData("IxtetroApp/Android/2.0.1+57", false)]
  public void Create_gives_an_installed_shell_the_release_of_its_platform(string userAgent,
                                                                          bool hasUpdate) {
    ClientInfo client = ClientPlatformDetector.Detect(null, userAgent);

    AppDownloadPlan plan = AppDownloadPlan.Create(client, new VersionResponse(Web, Android, Windows))!;

    Assert.Empty(plan.Offers);
    Assert.Equal(client.AppPlatform == ClientPlatform.Android ? Android : Windows,
                 plan.InstalledAppRelease);
    Assert.Equal(hasUpdate, plan.InstalledAppHasUpdate);
  }
}

namespace ixtetro.App.UI.Shared.Configuration {
  /// <summary>
  /// DemoUser is null until something sets it.
  /// </summary>
  public class ServerSettings {

    public string DemoUser {
      get;
      set;
    } /// end DemoUser
  } /// end ServerSettings
} /// end ns

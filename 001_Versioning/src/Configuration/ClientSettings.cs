namespace ixtetro.App.UI.Shared.Configuration {

  /// <summary>
  /// Url is null until something sets it.
  /// </summary>
  public class ClientSettings {

    public string Url {
      get;
      set;
    } /// end Url
  } /// end ClientSettings
} /// end ns

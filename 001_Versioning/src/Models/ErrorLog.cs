namespace ixtetro.App.UI.Shared.Models {
  /// <summary>
  /// Both properties start as null.
  /// </summary>
  public class ErrorLog {

    public string StackTrace {
      get;
      set;
    }

    public string Message {
      get;
      set;
    } /// end Message
  } /// end ErrorLog
} /// end ns

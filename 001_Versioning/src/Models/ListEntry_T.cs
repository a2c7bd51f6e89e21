/*
 * Two plain pairs of a value and its display label: one is generic over the value type, the other
 * holds string values.
 */
namespace ixtetro.App.UI.Shared.Models {
  public class ListEntry<T> {

    public ListEntry() {
    }

    public T Value {
      get;
      set;
    }

    public string DisplayName {
      get;
      set;
    }
  } /// end ListEntry

  public class ListEntry {

    public ListEntry() {
    }

    public string Value {
      get;
      set;
    }

    public string DisplayName {
      get;
      set;
    }
  } /// end ListEntry
} /// end ns

/*
 * Supplies UI strings in German, Spanish or English, chosen on every access from the two-letter
 * language code of the current UI culture.
 */
using System.Globalization;

namespace ixtetro.App.Maui;

internal static class AppTexts
{
    private static string Language => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    /// <summary>
    /// Any language other than de or es falls back to English, so a culture of fr-FR gets the en
    /// text.
    /// </summary>
    private static string Pick(string de, string en, string es) => Language switch { "de" => de, "es" => es, _ => en };

    public static string Retry => Pick("Erneut versuchen", "Try again", "Reintentar");
    public static string OfflineTitle => Pick("Keine Verbindung", "No connection", "Sin conexión");
    public static string OfflineText => Pick(
        "Ixtetro braucht eine Internetverbindung. Prüfe deine Verbindung und versuche es dann noch einmal.",
        "Ixtetro needs an internet connection. Check your connection and then try again.",
        "Ixtetro necesita conexión a internet. Comprueba tu conexión y vuelve a intentarlo.");
    public static string UpdateTitle => Pick("Update verfügbar", "Update available", "Actualización disponible");
    /// <summary>
    /// {0} is the available version and {1} the installed one; after Pick chooses the template, the
    /// formatting uses the current culture.
    /// </summary>
    public static string UpdateText(string available, string installed) => string.Format(
        Pick("Ixtetro {0} ist da (installiert: {1}). Jetzt aktualisieren?", "Ixtetro {0} is available (installed: {1}). Update now?", "Ya está disponible Ixtetro {0} (instalada: {1}). ¿Actualizar ahora?"),
        available, installed);
    public static string UpdateNow => Pick("Aktualisieren", "Update", "Actualizar");
    public static string Later => Pick("Später", "Later", "Más tarde");
}

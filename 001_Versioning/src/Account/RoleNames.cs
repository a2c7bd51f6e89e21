/*
 * Defines the role names as string constants and lists the ones that may be assigned; DemoUser and
 * Admin are left out of that list.
 */
namespace ixtetro.App.UI.Shared.Account {
  public static class RoleNames {
    public const string DEMO_USER = "DemoUser";
    public const string NORMAL_USER = "NormalUser";
    public const string PREMIUM_USER = "PremiumUser";
    public const string ADMIN = "Admin";
    public const string SUPERADMIN = "SuperAdmin";

    /// <summary>
    ///   Rollen, die vergeben werden dürfen.
    /// </summary>
    public static readonly string[] Assignable = {
      NORMAL_USER,
      PREMIUM_USER,
      SUPERADMIN,
    };
  }
}

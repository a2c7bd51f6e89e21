using System;
using System.IO;
using System.Text.Json;
using ixtetro.App.UI.Shared.Versioning;

// Wie der Webserver die Bibliothek nutzt: Client erkennen, Download-Plan bilden.
// Aufruf: dotnet run --project 001_Versioning/example -- "<User-Agent>" <versions.json> [Plattform-Hinweis]
if(args.Length < 2) {
  Console.Error.WriteLine("usage: example <user-agent> <versions.json> [platform-hint]");
  return 1;
}

ClientInfo client = ClientPlatformDetector.Detect(args.Length > 2 ? args[2] : null, args[0]);
VersionResponse versions =
  JsonSerializer.Deserialize<VersionResponse>(File.ReadAllText(args[1]),
                                              new JsonSerializerOptions(JsonSerializerDefaults.Web))!;
AppDownloadPlan? plan = AppDownloadPlan.Create(client, versions);

Console.WriteLine($"Client: {client}");
if(plan is null) {
  Console.WriteLine("Nothing offered.");
  return 0;
}

foreach(DownloadOffer offer in plan.Offers) {
  Console.WriteLine($"Offer: {offer.Platform} {AppVersion.Of(offer.Release).Display} "
                    + $"{offer.Release.DownloadUrl}{(offer.IsRecommended ? " (recommended)" : "")}");
}

Console.WriteLine($"Recommended: {plan.Recommended?.Platform.ToString() ?? "none"}");
Console.WriteLine("Installed app release: "
                  + (plan.InstalledAppRelease is null ? "none" : AppVersion.Of(plan.InstalledAppRelease).Display));
Console.WriteLine($"Installed app has update: {plan.InstalledAppHasUpdate}");
return 0;

// Stand-in for .NET MAUI Essentials on Windows: preferences kept in a file, a cache folder under the temp
// directory, and a Launcher that prints what it would open, as there is no browser or installer here.
using System.Text.Json;
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.Storage
{
    public sealed class Preferences
    {
        private static readonly string StorePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ixtetro", "preferences.json");
        private static readonly Lock Gate = new();

        public static Preferences Default { get; } = new();

        public string Get(string key, string defaultValue)
        {
            lock (Gate)
                return Read().GetValueOrDefault(key, defaultValue);
        }

        public void Set(string key, string value)
        {
            lock (Gate)
            {
                var values = Read();
                values[key] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(StorePath)!);
                File.WriteAllText(StorePath, JsonSerializer.Serialize(values));
            }
        }

        private static Dictionary<string, string> Read() =>
            File.Exists(StorePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(StorePath))! : [];
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ixtetro-cache")).FullName;
    }

    public class ReadOnlyFile(string fullPath)
    {
        public string FullPath { get; } = fullPath;
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public sealed class Launcher
    {
        public static Launcher Default { get; } = new();

        public Task<bool> OpenAsync(Uri uri) => Open(uri.ToString());

        public Task<bool> OpenAsync(OpenFileRequest request) =>
            Open($"{request.File.FullPath} ({new FileInfo(request.File.FullPath).Length} bytes)");

        private static Task<bool> Open(string target)
        {
            Console.WriteLine($"Launcher opens {target}");
            return Task.FromResult(true);
        }
    }

    public class OpenFileRequest(string title, ReadOnlyFile file)
    {
        public string Title { get; } = title;
        public ReadOnlyFile File { get; } = file;
    }
}

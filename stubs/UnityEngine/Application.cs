// Stand-in for the Unity engine: Application, Debug, SystemInfo and their enums.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }

    public enum SystemLanguage { Dutch = 9, English = 10, French = 14, German = 15, Italian = 21, Portuguese = 28, Spanish = 34, Unknown = 42 }

    public enum DeviceType { Desktop = 3 }

    public static class Application
    {
        private static string data, persistent;

        public static string dataPath
        {
            get { return data ?? AppContext.BaseDirectory.TrimEnd('/', '\\'); }
            set { data = value; }
        }

        public static string persistentDataPath
        {
            get
            {
                // Defaults to a folder in the system temp directory, whereas Unity uses a folder
                // per company and product.
                var path = persistent ?? Path.Combine(Path.GetTempPath(), "UnityStubs");
                Directory.CreateDirectory(path);
                return path;
            }
            set { persistent = value; }
        }

        public static bool isEditor { get { return false; } }

        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "nl": return SystemLanguage.Dutch;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Fixed at false, whereas Unity gives true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message) { Console.Out.WriteLine(message ?? "Null"); }
        public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + (message ?? "Null")); }
        public static void LogError(object message) { Console.Out.WriteLine("Error: " + (message ?? "Null")); }
        public static void LogException(Exception exception) { Console.Out.WriteLine("Exception: " + exception); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
        }

        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        /// <summary>
        /// Fixed at "PC", whereas Unity reports the hardware model.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
    }
}

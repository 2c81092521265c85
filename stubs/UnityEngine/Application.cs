// Stand-in for Unity's Application, Screen, QualitySettings, SystemInfo and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "game-saves");

        public static RuntimePlatform platform
        {
            // Always Android here, unlike Unity, which reports the platform actually running.
            get { return RuntimePlatform.Android; }
        }

        /// <summary>The device's language, from this machine's locale (LANG); a test may set it.</summary>
        public static SystemLanguage systemLanguage = Language(CultureInfo.CurrentUICulture);
        public static string version = "1.0";
        public static int targetFrameRate = -1;

        /// <summary>The saves folder; it exists whenever it is read. The host or a test chooses it.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Unity's persistentDataPath is read-only; here a new folder also drops the cached
            // PlayerPrefs, so they load from the file beside it.
            set
            {
                dataPath = value;
                PlayerPrefs.Reload();
            }
        }

        /// <summary>The language of a culture by its English name; the C locale counts as English.</summary>
        static SystemLanguage Language(CultureInfo culture)
        {
            while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = culture.Parent;
            }
            if (culture.Equals(CultureInfo.InvariantCulture))
            {
                return SystemLanguage.English;
            }
            SystemLanguage language;
            // Unity reads the device's language; here pt-BR climbs to neutral pt, whose English
            // name Portuguese parses, and a name with no matching member gives Unknown.
            string name = new string(Array.FindAll(culture.EnglishName.ToCharArray(), char.IsLetter));
            return Enum.TryParse(name, true, out language) ? language : SystemLanguage.Unknown;
        }

        internal static string PrefsFile
        {
            get { return dataPath.TrimEnd('/', '\\') + ".prefs"; }
        }

        public static string loadedLevelName
        {
            get { return Engine.loadedLevelName; }
        }

        public static void LoadLevel(int index)
        {
            Engine.RequestLoad(index);
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(Engine.IndexOf(name));
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            return Engine.LoadAsync(index);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.LoadAsync(Engine.IndexOf(name));
        }

        public static void Quit()
        {
            Engine.quitRequested = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static bool fullScreen = true;
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        /// <summary>
        /// preferredRefreshRate is ignored and the size changes at once, where Unity switches when
        /// the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level = 2;

        public static string[] names
        {
            // Three fixed levels here; Unity lists the project's own quality levels.
            get { return new[] { "Low", "Medium", "High" }; }
        }

        public static int vSyncCount = 1;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }
    }

    public static class SystemInfo
    {
        /// <summary>The device's memory in MB; this machine's, unless the host sets another.</summary>
        public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        public static string deviceUniqueIdentifier
        {
            // Unlike Unity's id, this is the machine name, so two machines of the same name share
            // it.
            get { return Environment.MachineName.ToLowerInvariant(); }
        }
    }

    /// <summary>
    /// Kept in one file beside the saves folder (not inside it), as the engine keeps them apart
    /// from persistentDataPath; written at every change.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(Application.PrefsFile))
                    {
                        foreach (string line in File.ReadAllLines(Application.PrefsFile))
                        {
                            int eq = line.LastIndexOf('=');
                            values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                        }
                    }
                }
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Application.PrefsFile)));
            File.WriteAllLines(Application.PrefsFile, lines);
        }
    }
}

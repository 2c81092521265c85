// Stand-in for NGUI's Localization: texts by key and language from the game's Resources/Localization.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public static class Localization
{
    private static string[] languages;
    private static Dictionary<string, string[]> table;
    private static string current;

    // The language columns of the table's header, after KEY.
    public static string[] knownLanguages
    {
        get { Load(); return languages; }
    }

    // The first known language until one is set.
    public static string language
    {
        get
        {
            Load();
            if (current == null && languages.Length > 0)
            {
                return languages[0];
            }
            return current;
        }
        // Only stores the name; NGUI's setter also saves it to PlayerPrefs and tells localized
        // widgets to refresh.
        set { current = value; }
    }

    // The key's text in the current language, or the key itself when the table lacks it.
    public static string Get(string key)
    {
        Load();
        int column = Array.IndexOf(languages, language) + 1;
        string[] row;
        if (key != null && column > 0 && table.TryGetValue(key, out row) && column < row.Length && row[column].Length > 0)
        {
            return row[column];
        }
        return key;
    }

    private static void Load()
    {
        if (table != null)
        {
            return;
        }

        table = new Dictionary<string, string[]>();
        languages = new string[0];
        // Read from a file in the program's folder, where NGUI loads the Localization text asset
        // through Unity's Resources.
        string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv");
        if (!File.Exists(path))
        {
            return;
        }

        string[] lines = File.ReadAllLines(path);
        if (lines.Length == 0)
        {
            return;
        }

        string[] header = SplitLine(lines[0]);
        languages = new string[Math.Max(header.Length - 1, 0)];
        Array.Copy(header, 1, languages, 0, languages.Length);

        for (int i = 1; i < lines.Length; i++)
        {
            string[] fields = SplitLine(lines[i]);
            if (fields[0].Length > 0)
            {
                table[fields[0]] = fields;
            }
        }
    }

    // Splits one CSV line; a quoted field may hold commas and doubled quotes.
    private static string[] SplitLine(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;

        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == '"')
            {
                quoted = true;
            }
            else if (c == ',')
            {
                fields.Add(field.ToString());
                field.Clear();
            }
            else if (c != '\r')
            {
                field.Append(c);
            }
        }

        fields.Add(field.ToString());
        return fields.ToArray();
    }
}

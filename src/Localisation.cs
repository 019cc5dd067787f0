using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text by key. The file is tab separated: a header row "KEY" followed by language
/// names (eLanguage), then a row a key. A text missing in the current language falls back to
/// English, and an unknown key gives the key itself.
/// </summary>
public static class Localisation
{
    private static readonly Dictionary<string, Dictionary<eLanguage, string>> _texts = new Dictionary<string, Dictionary<eLanguage, string>>();

    public static eLanguage Language { get; set; }

    public static void Load(TextAsset file)
    {
        _texts.Clear();
        string[] lines = file.text.Replace("\r", "").Split('\n');
        string[] header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split('\t');
            if (cells[0].Length == 0) { continue; }

            Dictionary<eLanguage, string> row = new Dictionary<eLanguage, string>();
            for (int c = 1; c < cells.Length && c < header.Length; c++)
            {
                row[(eLanguage)Enum.Parse(typeof(eLanguage), header[c])] = cells[c];
            }
            _texts[cells[0]] = row;
        }
    }

    public static string Get(string key)
    {
        Dictionary<eLanguage, string> row;
        if (!_texts.TryGetValue(key, out row))
        {
            Debug.Log("Localisation has no key " + key);
            return key;
        }
        string text;
        if (row.TryGetValue(Language, out text) && text.Length > 0) { return text; }
        return row.TryGetValue(eLanguage.EN_GB, out text) ? text : key;
    }
}

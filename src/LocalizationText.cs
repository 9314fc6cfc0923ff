/*
 * Texts in English and Russian, read from Resources/localization.txt: one key a line, then the
 * English and the Russian text, separated by tabs. SetLanguage takes "EN" or "RU"; anything else
 * means English. GetText gives back the key itself when it has no text.
 */
using System.Collections.Generic;
using UnityEngine;

public static class LocalizationText
{
    static Dictionary<string, string[]> texts;
    static int language;

    public static void SetLanguage(string code)
    {
        language = code == "RU" ? 1 : 0;
    }

    public static string GetText(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string[]>();
            foreach (string line in Resources.Load<TextAsset>("localization").text.Split('\n'))
            {
                string[] parts = line.TrimEnd('\r').Split('\t');
                if (parts.Length == 3)
                {
                    texts[parts[0]] = new string[] { parts[1], parts[2] };
                }
            }
        }
        string[] text;
        return texts.TryGetValue(key, out text) ? text[language] : key;
    }
}

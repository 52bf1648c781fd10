using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Texts by key in the chosen language, read from an XML text asset of language elements holding
/// text elements.
/// </summary>
public class Localization
{
    static Dictionary<string, Dictionary<string, string>> languages;
    static Dictionary<string, string> first;
    static Dictionary<string, string> texts;

    public static void setDictionary(string path)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml((Resources.Load(path) as TextAsset).text);
        languages = new Dictionary<string, Dictionary<string, string>>();
        first = null;
        foreach (XmlElement language in doc.GetElementsByTagName("language"))
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (XmlElement text in language.GetElementsByTagName("text"))
            {
                entries[text.GetAttribute("key")] = text.InnerText;
            }
            languages[language.GetAttribute("name")] = entries;
            if (first == null) first = entries;
        }
        texts = first;
    }

    /// <summary>
    /// A language the dictionary doesn't hold falls back to its first language.
    /// </summary>
    public static void setLanguage(string name)
    {
        texts = languages.ContainsKey(name) ? languages[name] : first;
    }

    public static string getText(string key)
    {
        return texts[key];
    }
}

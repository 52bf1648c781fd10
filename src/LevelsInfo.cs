using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The levels listed in an XML text asset, one level element each.
/// </summary>
public class LevelsInfo
{
    public List<LevelInfo> levels = new List<LevelInfo>();

    public LevelsInfo(string path)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml((Resources.Load(path) as TextAsset).text);
        foreach (XmlElement level in doc.GetElementsByTagName("level"))
        {
            levels.Add(new LevelInfo());
        }
    }
}

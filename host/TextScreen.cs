using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The screen as text: the scene, camera and pause state; in Game the map as a grid of characters;
/// then each object that draws, with its name and position, and the state of buttons, sliders and
/// stars.
/// </summary>
public class TextScreen
{
    // Of several objects on one cell the later in this list is drawn on top.
    const string marks = ".#Dk+%BMP*";
    static readonly string[] tags = { "", "wall", "door", "key", "bonus", "brick", "bomb", "monster", "Pers", "boom" };

    public static void show()
    {
        Console.WriteLine("scene " + Frames.loaded + ", camera " + Camera.main.transform.position + (Time.timeScale == 0 ? ", paused" : ""));
        GameObject mapObject = GameObject.Find("map");
        if (mapObject) grid(mapObject.GetComponent<map>());
        foreach (GameObject g in Frames.scene)
        {
            if (mapObject && (tags.Contains(g.tag) || g.name == "Pers")) continue;
            string line = "";
            SpriteRenderer s = g.GetComponent<SpriteRenderer>();
            if (s != null && s.enabled && s.sprite != null) line += " sprite " + s.sprite.name;
            if (g.GetComponent<TextMesh>() != null) line += " text \"" + g.GetComponent<TextMesh>().text + "\"";
            MButton b = g.GetComponent<MButton>();
            if (b != null) line += " button " + (b.enable ? "on" : "off") + " alpha " + b.alpha;
            if (g.GetComponent<MSlider>() != null) line += " slider " + g.GetComponent<MSlider>().value;
            if (g.GetComponent<MStar>() != null) line += " star " + (g.GetComponent<MStar>().enabled ? "lit" : "unlit");
            if (line != "") Console.WriteLine(g.name + " " + g.transform.position + ":" + line);
        }
        foreach (string label in GUI.labels) Console.WriteLine("gui: " + label);
    }

    static void grid(map m)
    {
        if (m.Map == null) return;
        int[,] cells = new int[m.sizeX, m.sizeY];
        foreach (GameObject g in Frames.scene)
        {
            int mark = Array.IndexOf(tags, g.name == "Pers" ? "Pers" : g.tag);
            Vector3 p = g.transform.position;
            int i = (int)Math.Round((p.x + 6) / m.TileWidth), j = (int)Math.Round((p.y + 3) / m.TileHeight);
            if (mark > 0 && i >= 0 && j >= 0 && i < m.sizeX && j < m.sizeY) cells[i, j] = Math.Max(cells[i, j], mark);
        }
        for (int j = m.sizeY - 1; j >= 0; j--)
        {
            string row = "";
            for (int i = 0; i < m.sizeX; i++) row += marks[cells[i, j]];
            Console.WriteLine(row);
        }
    }
}

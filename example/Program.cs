/*
 * Loads one scene and then drives it from standard input, one command per line, until input ends.
 * Each accepted command holds keys, moves the mouse or clicks, and then advances the engine in
 * fixed 1/60 s frames. After each accepted command it prints the active scene, the clock and every
 * object that has a sprite or a text. The scene is chosen by the first argument and defaults to
 * MainMenu; an unknown name exits with code 1.
 */
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host: loads a scene, then runs frames of 1/60 s on typed commands and prints what the
/// scene shows after each.
/// </summary>
public static class Program
{
    const float frame = 1f / 60;

    public static int Main(string[] args)
    {
        // Every number is printed and parsed with '.' as the decimal mark, whatever the machine's
        // locale, so that "0.5" reads the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        var scene = args.Length > 0 ? args[0] : "MainMenu";
        // Scenes.Register must run first, or the table is empty and every name, the default
        // included, is refused.
        if (!Engine.Scenes.ContainsKey(scene))
        {
            Console.WriteLine($"No scene {scene}; the scenes are {string.Join(", ", Engine.Scenes.Keys)}");
            return 1;
        }

        Engine.Load(scene);
        string line;
        // ReadLine gives null only at end of input, so a blank line is still a command; it is
        // refused, and the loop goes on.
        while ((line = Console.ReadLine()) != null)
        {
            if (Run(line))
                Print();
            else
                Console.WriteLine("? commands: wait SECONDS | hold KEY SECONDS | point X Y | click X Y");
        }
        return 0;
    }

    /// <summary>Carries out one command line; false, with nothing done, where it is none.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces collapse, so "wait   1" still gives two words; an empty line gives none
        // and falls to the default case.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float a = 0, b = 0;
        // Computed before the switch so point and click share it; && stops at the first failure,
        // so b keeps 0 when a fails.
        bool twoNumbers = words.Length == 3 && Number(words[1], out a) && Number(words[2], out b);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "wait" when words.Length == 2 && Number(words[1], out a):
                Frames(a);
                return true;
            // Enum.TryParse also takes numeric text such as "42", so IsDefined is needed to refuse
            // numbers that name no key.
            case "hold" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key) && Number(words[2], out b):
                Engine.Keys.Add(key);
                Frames(b);
                // The key is released only after all its frames have run, so a later command
                // starts with it up.
                Engine.Keys.Remove(key);
                return true;
            case "point" when twoNumbers:
                Engine.Mouse = new Vector3(a, b, 0);
                // A single frame lets hover scripts see the new mouse position before Print runs.
                Frames(frame);
                return true;
            case "click" when twoNumbers:
                Engine.Mouse = new Vector3(a, b, 0);
                // OnMouseDown is sent before the frame, so the clicked script reacts ahead of that
                // frame's Update calls.
                Engine.Click(Engine.Mouse);
                Frames(frame);
                return true;
            default:
                return false;
        }
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static void Frames(float seconds)
    {
        // The number of frames is seconds × 60, rounded to even: 0.02 s gives 1.2, so 1 frame;
        // 0.05 s gives 3; 1/120 s gives 0.5, so no frame at all; a negative value gives none.
        for (var i = 0; i < Math.Round(seconds / frame); i++)
            Engine.Frame(frame);
    }

    static void Print()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name} {Time.time:0.00} s");
        foreach (var shown in Engine.Objects)
        {
            var sprite = shown.GetComponent<SpriteRenderer>();
            var text = shown.GetComponent<TextMeshProUGUI>();
            // Walls, the camera and invisible objects are left out, so the listing holds only what
            // a player would see.
            if (sprite == null && text == null)
                continue;
            Vector3 p = shown.transform.position;
            Quaternion r = shown.transform.rotation;
            var line = $"{shown.name} ({p.x:0.00}, {p.y:0.00})";
            // Rotation is printed only when it differs from identity, which keeps unturned objects
            // to position and colour.
            if (!r.Equals(Quaternion.identity))
                line += $" rotation ({r.x:0.00}, {r.y:0.00}, {r.z:0.00}, {r.w:0.00})";
            if (sprite != null)
                line += $" colour ({sprite.color.r:0.00}, {sprite.color.g:0.00}, {sprite.color.b:0.00})";
            if (text != null)
                line += $" \"{text.text}\"";
            Console.WriteLine(line);
        }
    }
}

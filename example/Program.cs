/*
 * Drives the levels from text commands read one line at a time until standard input ends. Each
 * line is checked against its command's form and then handed to PlayerPrefs, Levels.Load, the Host
 * input calls or a scene object. The input calls only set state that the next frame reads, so a
 * touch, click or key takes effect at the next wait, which runs frames and then prints the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: the host's part. Reads commands from standard input, one a line, runs the levels
// through the engine's stand-in and prints what the screen shows after each wait.
const string usage = @"Commands, one a line:
  set KEY VALUE    stores a PlayerPrefs value (a whole number as an int, else a string)
  load LEVEL       builds Battle or House
  touch X Y        the finger goes down at screen pixel X, Y, or moves there
  lift | cancel    the finger lifts, or the system cancels the touch
  click X Y        a mouse click at screen pixel X, Y
  key NAME         a key press: Return or KeypadEnter
  move NAME X Y    moves a scene object
  wait SECONDS     runs the frames, then prints the screen";

// The words each command takes: w a word, n a number, k a key, o a scene object.
var forms = new Dictionary<string, string[]>
{
    ["set"] = new[] { "w", "w" }, ["load"] = new[] { "w" }, ["touch"] = new[] { "n", "n" }, ["lift"] = new string[0],
    ["cancel"] = new string[0], ["click"] = new[] { "n", "n" }, ["key"] = new[] { "k" }, ["move"] = new[] { "o", "n", "n" },
    ["wait"] = new[] { "n" },
};

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits on spaces only, dropping empty words, so extra spaces are harmless but a tab stays
    // inside a word.
    var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (a.Length == 0)
    {
        continue;
    }
    // Rejected when the command is unknown, the word count differs from its form, or any word
    // fails Fits; for example "touch 5" prints the usage.
    if (!forms.TryGetValue(a[0], out var form) || form.Length != a.Length - 1 || !form.Select((f, i) => Fits(f, a[i + 1])).All(ok => ok))
    {
        Console.WriteLine(usage);
        continue;
    }
    // Parses with the invariant culture, as Fits does, so a number Fits accepted, such as 0.5,
    // reads the same under any locale.
    float N(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
    switch (a[0])
    {
        // "set lives 3" stores the int 3, while "set name 3a" stores the string "3a".
        case "set": PlayerPrefs.All[a[1]] = int.TryParse(a[2], out var number) ? number : a[2]; break;
        case "load": Levels.Load(a[1]); break;
        case "touch": Host.Touch(N(1), N(2)); break;
        case "lift": Host.Lift(); break;
        case "cancel": Host.Cancel(); break;
        case "click": Host.Click(N(1), N(2)); break;
        case "key": Host.Key(Enum.Parse<KeyCode>(a[1])); break;
        case "move": GameObject.Find(a[1]).transform.position = new Vector3(N(2), N(3)); break;
        case "wait": Host.Run(N(1)); Print(); break;
    }
}

// "w" accepts any word; a key name must match a KeyCode name exactly, case included.
static bool Fits(string form, string word) => form switch
{
    "n" => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _),
    "k" => Enum.TryParse<KeyCode>(word, out _),
    "o" => GameObject.Find(word) != null,
    _ => true,
};

static void Print()
{
    Console.WriteLine(FormattableString.Invariant($"-- screen at {Host.time:0.00} s, time scale {Time.timeScale}"));
    // This first pass shows the enabled GUI texts and textures of active objects; the pass below
    // lists every scene object, inactive ones too.
    foreach (var g in Host.Scene.Where(g => g.activeInHierarchy))
    {
        var text = g.GetComponent<GUIText>();
        var texture = g.GetComponent<GUITexture>();
        if (text && text.enabled) Console.WriteLine($"text {g.name}: \"{text.text}\" {text.color}, size {text.fontSize}");
        if (texture && texture.enabled) Console.WriteLine($"texture {g.name}: {texture.texture?.name} {texture.pixelInset}");
    }
    foreach (var button in Host.Buttons) Console.WriteLine("button " + button);
    Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    foreach (var g in Host.Scene)
    {
        var sprite = g.GetComponent<SpriteRenderer>();
        var light = g.GetComponent<Light>();
        Console.WriteLine("object " + g.name + " " + g.transform.position + (g.activeInHierarchy ? "" : " inactive")
            + (sprite ? " sprite " + (sprite.enabled ? sprite.sprite?.name : "hidden") : "")
            + (light ? FormattableString.Invariant($" light {light.intensity}") : ""));
    }
}

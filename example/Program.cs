/*
 * Runs a text console over the game: it builds the scene, reads one command per line, turns key,
 * tap, click or wait into frames through Scene, and after each command prints what the last frame
 * drew, the hero's height and the z of each object in g.m, until input ends or the line is quit.
 */
using System;
using System.Linq;
using UnityEngine;

var g = Scene.Build();
var hero = GameObject.Find("BaseFemale");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // Splits into at most two parts, so a click's button text keeps its inner spaces, as in "click
    // Unlock weapon (10 gold)".
    string[] a = line.Trim().Split(' ', 2);
    string arg = a.Length > 1 ? a[1] : "";
    if (a[0] == "key") Scene.Key(arg);
    else if (a[0] == "tap" && arg.Split(' ') is { Length: 2 } xy) Scene.Tap(float.Parse(xy[0]), float.Parse(xy[1]));
    else if (a[0] == "click" && !Scene.Click(arg)) { Console.WriteLine("no button \"" + arg + "\""); continue; }
    else if (a[0] == "wait" && int.TryParse(arg, out int n)) Scene.Frames(Math.Max(n, 1));
    else if (a[0] != "click") { Console.WriteLine("commands: key NAME, tap X Y, click TEXT, wait N, quit"); continue; }

    foreach (var d in GUI.drawn)
        Console.WriteLine($"{d.kind} \"{d.text}\" at {d.rect.x:0} {d.rect.y:0} size {d.rect.width:0} {d.rect.height:0}");
    Console.WriteLine($"world: height {hero.transform.position.y:0.00}, monsters at z "
        + string.Join(" ", g.m.Select(m => m.transform.position.z.ToString("0.0"))));
}
PlayerPrefs.Save();

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The console host: it does the engine's part, feeding one line of input a frame and printing
/// where each object that moved has gone.
/// </summary>
public static class Host
{
    private static int frame;
    private static Dictionary<GameObject, Vector3> positions;

    public static void Start(string sceneName)
    {
        Layouts.Register();
        Engine.Start(sceneName);
        frame = 0;
        positions = new Dictionary<GameObject, Vector3>();
        record(false);
    }

    // A line holds the buttons and keys held (Jump, Shield, Menu, A, Space, Alpha1 ...), axes
    // (Horizontal=-1), mouse=X,Y, contacts A~B by object name, and *N to play it N frames.
    public static void Frame(string line)
    {
        var held = new List<string>();
        var axes = new Dictionary<string, float>();
        var contacts = new List<string[]>();
        int repeat = 1;
        foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
            string[] parts = token.Split('=');
            if (token.StartsWith("*")) {
                repeat = int.Parse(token.Substring(1));
            } else if (token.Contains('~')) {
                contacts.Add(token.Split('~'));
            } else if (parts[0] == "mouse") {
                float[] xy = parts[1].Split(',').Select(number).ToArray();
                Input.mousePosition = new Vector3(xy[0], xy[1], 0);
            } else if (parts.Length == 2) {
                axes[parts[0]] = number(parts[1]);
            } else {
                held.Add(token);
            }
        }
        for (int i = 0; i < repeat && !Application.hasQuit; i++) {
            Input.SetFrame(held, axes);
            // Contacts are between active objects only.
            var pairs = contacts.Select(c => (GameObject.Find(c[0]), GameObject.Find(c[1])))
                .Where(pair => pair.Item1 != null && pair.Item2 != null).ToList();
            Engine.Frame(pairs);
            frame++;
            record(true);
        }
    }

    private static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    private static void record(bool print)
    {
        var moved = new List<string>();
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
            if (positions.TryGetValue(t.gameObject, out Vector3 before) && before != t.position) {
                moved.Add(t.gameObject.name + " " + t.position);
            }
            positions[t.gameObject] = t.position;
        }
        if (print) Console.WriteLine("frame " + frame + (moved.Count > 0 ? ": " + string.Join(", ", moved) : ""));
    }
}

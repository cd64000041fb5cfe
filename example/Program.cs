using System;
using UnityEngine;

// The start: loads "MainMenu", or the layout named as the first argument, then plays one line of
// standard input a frame until the input ends or the game quits.
Host.Start(args.Length > 0 ? args[0] : "MainMenu");
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
    Host.Frame(line);
}

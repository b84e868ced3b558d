using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The example host: plays the game on the console. It runs the first frame, then reads one command
/// a line; after each it runs one frame (one second) and prints each shown label whose text changed.
/// </summary>
public static class Program {

    const string Usage = "usage: click PATH | call Class.Method | buttons | hire   (an empty line runs a frame)";

    public static void Main() {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        bool quit = false;
        Application.quitting += () => quit = true;

        var shown = new Dictionary<UILabel, string>();
        Host.Build();
        Print(shown);
        string line;
        while (!quit && (line = Console.ReadLine()) != null) {
            if (!Run(line.Trim().Split(new[] { ' ' }, 2))) {
                Console.WriteLine(Usage);
            }
            if (!quit) {
                PlayerLoop.RunFrame(1f);
                Print(shown);
            }
        }
        if (quit) {
            Console.WriteLine("(the game has quit)");
        }
    }

    /// <summary>
    /// Runs one command; false where it is unknown or its path finds nothing.
    /// </summary>
    static bool Run(string[] words) {
        if (words[0] == "buttons") {
            foreach (KeyValuePair<string, UIButton> button in Host.Active<UIButton>()) {
                Console.WriteLine(button.Key);
            }
            return true;
        } else if (words[0] == "hire") {
            Console.WriteLine("hired: " + Host.Hire());
            return true;
        } else if (words.Length == 2 && words[0] == "click") {
            return Host.Click(words[1]);
        } else if (words.Length == 2 && words[0] == "call") {
            return Host.Call(words[1]);
        }
        return words[0] == "";
    }

    /// <summary>
    /// Prints each active label that was not shown last time, or whose text changed.
    /// </summary>
    static void Print(Dictionary<UILabel, string> shown) {
        var now = new Dictionary<UILabel, string>();
        foreach (KeyValuePair<string, UILabel> label in Host.Active<UILabel>()) {
            string before;
            if ((!shown.TryGetValue(label.Value, out before) || before != label.Value.text) && label.Value.text != "") {
                Console.WriteLine(label.Key + ": " + label.Value.text);
            }
            now[label.Value] = label.Value.text;
        }
        shown.Clear();
        foreach (KeyValuePair<UILabel, string> pair in now) {
            shown[pair.Key] = pair.Value;
        }
    }
}

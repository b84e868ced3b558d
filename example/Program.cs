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
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            if (words[0] == "buttons") {
                foreach (KeyValuePair<string, UIButton> button in Host.Active<UIButton>()) {
                    Console.WriteLine(button.Key);
                }
            } else if (words[0] == "hire") {
                Console.WriteLine("hired: " + Host.Hire());
            } else if (words[0] == "click" && words.Length == 2 && Host.Click(words[1])) {
            } else if (words[0] == "call" && words.Length == 2 && Host.Call(words[1])) {
            } else if (words[0] != "") {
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

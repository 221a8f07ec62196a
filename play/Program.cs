// The start: builds the scene, then runs one typed command a line, a player's taps, swipes and
// waits, until the input ends or says quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene.Build();
        Engine.Run(1f / 60);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "wait") Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "up" || words[0] == "down") Scene.Swipe(words[0] == "up");
            else if (words[0] == "look") Console.Write(Scene.Look());
            else if (!Scene.Tap(words[0])) Console.WriteLine("no " + words[0] + " button on this screen");
        }
    }
}

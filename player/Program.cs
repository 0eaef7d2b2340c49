// The start: boots scene Login, runs frames, takes typed commands one a line and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each input line is one command; the loop ends at end of input or once Host.Quit turns true,
    /// and Host.ApplicationQuit is called after the loop either way.
    /// </summary>
    public static int Main(string[] args)
    {
        Host.Boot("Login");
        Console.Write(Host.Show());
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            List<string> words = Words(line);
            // Blank lines and lines whose first word starts with # are skipped without running
            // anything.
            if (words.Count == 0 || words[0].StartsWith("#")) continue;
            // The count taken before the command lets the loop below print only the script errors
            // added while this command ran, so earlier ones are not printed again.
            int errors = Host.Errors.Count;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // Any exception from a command is printed, and the loop goes on; this includes a
                // missing argument that indexes past the word list and a number F cannot parse.
                Console.WriteLine("error: " + e.Message);
            }
            for (int i = errors; i < Host.Errors.Count; i++) Console.WriteLine("script error: " + Host.Errors[i]);
        }
        Host.ApplicationQuit();
        return 0;
    }

    /// <summary>
    /// Parses with the invariant culture, so a value like 0.5 reads the same whatever the machine's
    /// locale.
    /// </summary>
    private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    private static void Run(List<string> w)
    {
        switch (w[0])
        {
            case "click": Host.Click(w[1]); break;
            case "type": Host.Type(w[1], w.Count > 2 ? w[2] : string.Empty); break;
            case "wait": Host.Run(F(w[1])); break;
            case "show": Console.Write(Host.Show(w.Count > 1 ? w[1] : null)); break;
            case "key": Host.Key(w[1]); break;
            case "tap": Host.Tap(F(w[1]), F(w[2])); break;
            case "swipe": Host.Swipe(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
            case "axis": Host.Axis(F(w[1]), F(w[2])); Host.Frame(); break;
            case "press": Host.Press(w[1]); break;
            case "quit": Host.ApplicationQuit(); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    // words split at spaces; "quoted words" keep theirs, and the text of type is the rest of the line
    private static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        int i = 0;
        while (i < line.Length)
        {
            if (line[i] == ' ') { i++; continue; }
            // After the command word and one more word for type, everything left becomes one word.
            // So type Name hello world gives the text hello world, and a single pair of
            // surrounding quotes is removed.
            if (words.Count == 2 && words[0] == "type")
            {
                string rest = line.Substring(i).Trim();
                words.Add(rest.Length > 1 && rest.StartsWith("\"") && rest.EndsWith("\"") ? rest.Substring(1, rest.Length - 2) : rest);
                break;
            }
            int end;
            if (line[i] == '"')
            {
                // An unclosed quote runs to the end of the line; i then passes the length and the
                // loop ends.
                end = line.IndexOf('"', i + 1);
                if (end < 0) end = line.Length;
                words.Add(line.Substring(i + 1, end - i - 1));
                i = end + 1;
            }
            else
            {
                end = line.IndexOf(' ', i);
                if (end < 0) end = line.Length;
                words.Add(line.Substring(i, end - i));
                i = end;
            }
        }
        return words;
    }
}

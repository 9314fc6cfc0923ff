// The start: does the engine host's part for the game's two scenes. Registers scene 0 "Menu" and
// scene 1 "Fountain", loads scene 0, then reads commands, one a line, until quit or the end of input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Register only binds index 0 to BuildMenu and index 1 to BuildFountain, so it must come
        // before LoadScene(0) asks for index 0.
        Scenes.Register();
        Host.LoadScene(0);
        Host.Frame();
        string line;
        // ReadLine returns null at the end of input, which leaves the loop the same way quit does,
        // so Host.Quit still runs.
        while ((line = Console.ReadLine()) != null)
        {
            // With RemoveEmptyEntries, runs of spaces and tabs count as one separator: "click
            // 10\t20" gives exactly three words.
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are skipped, so command scripts
            // can hold comments.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            if (words[0] == "quit") break;
            // A bad number (FormatException from float.Parse), an unknown command (Run's default
            // case) and a missing argument (IndexOutOfRangeException from w[n]) all print the
            // usage line and go on reading; any other exception still ends the program.
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("usage: wait S | click X Y | touch X Y | swipe X1 Y1 X2 Y2 | key NAME | press PATH | hold PATH | release | screen | quit");
            }
        }
        Host.Quit();
    }

    /// <summary>
    /// With the invariant culture, "0.5" parses with a dot as its decimal point whatever the
    /// machine's locale is.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait": Host.Run(Number(w[1])); break;
            case "click": Host.Click(Number(w[1]), Number(w[2])); break;
            case "touch": Host.Touch(Number(w[1]), Number(w[2])); break;
            case "swipe": Host.Swipe(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4])); break;
            case "key": Host.Key(w[1]); break;
            case "press": Host.Press(w[1]); break;
            case "hold": Host.Hold(w[1]); break;
            case "release": Host.Release(); break;
            case "screen": Console.Write(Host.Screen()); break;
            // Unknown commands throw FormatException on purpose, so Main's handler shows the usage
            // line for them too.
            default: throw new FormatException();
        }
    }
}

using System;
using System.Globalization;

/// <summary>
/// Runs the game from commands on standard input, one a line: tap NAME, key NAME (Escape, A, D),
/// slide Sound|Music VALUE, wait SECONDS, ad click|close Banner|Fullscreen. Prints one status line
/// at the start and after each command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var scene = Scene.Build();
        Console.WriteLine(scene.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                if (words[0] == "tap") scene.Tap(words[1]);
                else if (words[0] == "key") scene.Key(words[1]);
                else if (words[0] == "slide") scene.Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                else if (words[0] == "ad") scene.Ad(words[1], words[2]);
                else if (words[0] == "wait") scene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                else Console.WriteLine("unknown command: " + words[0]);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("usage: tap NAME | key Escape|A|D | slide Sound|Music VALUE | wait SECONDS | ad click|close Banner|Fullscreen");
                continue;
            }
            Console.WriteLine(scene.Status());
        }
    }
}

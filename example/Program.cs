// The start: plays the game from the first scene and takes the player's input as typed lines on
// stdin (see README.md). The end of input, or the game quitting, ends the run.
using System;

Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        if (!Host.Line(line))
        {
            break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
    {
        Console.WriteLine("bad line: " + line);
    }
}

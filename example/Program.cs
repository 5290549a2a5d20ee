// The start: plays the game from the first scene and takes the player's input as typed lines on
// stdin (see README.md). The end of input, or the game quitting, ends the run.
Host.Start();
string line;
while ((line = System.Console.ReadLine()) != null && Host.Line(line))
{
}

using System;

// Starts the game: builds the scene, then reads commands from standard input, one a line, and
// prints the screen after each. Application.Quit ends it.
commands.Start();
string line;
while (!commands.quit && (line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	Console.Write(commands.Run(line));
}

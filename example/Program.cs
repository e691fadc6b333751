// Does the engine's part for the scripts in src/: builds the scene, runs frames from the commands
// typed on standard input, one line at a time, and prints what the scene shows after each line.
using System;

Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(scene.Run(line));
}

// The start: BepInEx's part and the game's, on the stand-ins in stubs/. Each line typed is one frame.
using System;
using Purr.Example;

Game.Load();
Game.EnterLevel();
string? line;
while ((line = Console.ReadLine()) != null) {
    Game.Frame(line);
    Console.WriteLine(Game.Describe());
}

// The program's start: loads the boot scene and reads the player's commands, one a line, until
// the game quits or the input ends.
using System;
using UnityEngine;

namespace Host
{
    static class Program
    {
        static void Main()
        {
            Game.Start();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
                Game.Do(line);
            if (!Engine.QuitRequested) Engine.Quit();
        }
    }
}

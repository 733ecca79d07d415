/*
 * Starts the game, then echoes and runs each input line until input ends or Quit.
 */
using System;
using UnityEngine;

Host.Start();
for (string line = Console.ReadLine(); line != null && !Engine.Quit; line = Console.ReadLine()) {
	Console.WriteLine("> " + line);
	Host.Command(line);
}

// The start: boots the host, then runs the commands typed (or piped) on standard input.
using System;
using UnityEngine;

namespace ArcheryHost
{
	public static class Program
	{
		public static void Main()
		{
			Host.Boot();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
					continue;
				Console.WriteLine("> " + line);
				try
				{
					if (!Host.Execute(line))
						break;
				}
				catch (Exception e)
				{
					// As in the engine, an exception in a handler is reported and the game goes on.
					Console.WriteLine(e.GetType().Name + ": " + e.Message);
				}
			}
		}
	}
}

using System;

/// <summary>Starts the game: builds the scene, then plays the player's commands, one a line.</summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Build();
		Console.WriteLine("Idle tycoon. Commands: wait S, click PATH, press PATH, release PATH, tap [PATH], swipe left|right, key space, show PATH");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string answer = Host.Execute(line);
			if (!string.IsNullOrEmpty(answer)) Console.WriteLine(answer);
		}
	}
}

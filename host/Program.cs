// The start: sets up the engine's part, loads the first scene and plays the player's typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string saves = Environment.GetEnvironmentVariable("GAME_SAVES");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--saves")
            {
                saves = args[i + 1];
            }
        }

        Scenes.Setup();
        if (!string.IsNullOrEmpty(saves))
        {
            Application.persistentDataPath = saves;
        }
        Console.WriteLine("saves: " + Application.persistentDataPath);
        Engine.LoadLevel(0);

        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
            }
        }
        // Closing the game sends OnApplicationQuit, as the device does.
        Engine.Quit();
        return 0;
    }
}

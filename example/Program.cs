// The start: builds the app's scene, then carries out one typed line at a time until the input ends
// or the app quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Paths given relative to where the program is started, before moving to the app's folder,
        // where LocalizationManager looks for Resources/.
        foreach (string variable in new[] { "PERSISTENT_DATA_PATH", "WEBCAM_IMAGE" })
        {
            string path = Environment.GetEnvironmentVariable(variable);
            if (!string.IsNullOrEmpty(path)) Environment.SetEnvironmentVariable(variable, Path.GetFullPath(path));
        }
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);

        Scene.Load();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Commands.Execute(line, Console.Out);
        }
    }
}

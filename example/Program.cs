using System;
using UnityEngine;
/// <summary>
/// The start: dotnet run --project example -- [hang|ground|ring|survival], then one line a step.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Player.Start(args.Length > 0 ? args[0] : "ring");
        Console.Write(Player.Show());
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Console.Write(Player.Run(line));
        }
    }
}

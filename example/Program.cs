using System;

/// <summary>
/// The start program: loads the main menu, then reads commands until input ends, one a line:
/// "<object> <method>" clicks, "wait <seconds>" lets game time pass.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        Console.Write(Game.Changes());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line.Trim());
                Console.Write(Game.Command(line));
            }
        }
    }
}

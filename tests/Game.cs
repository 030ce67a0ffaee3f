using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Plays level one as a player does: a fresh run of the built example,
/// the commands on its standard input, its screens read back.
/// </summary>
public static class Game
{
    /// <summary>
    /// Reads StartDayOne's two lines and TutorialArrowKeys, then waits until controls are back.
    /// </summary>
    public const string Opening = "wait\nSpace\nSpace\nwait\nSpace\nwait 13\n";

    /// <summary>
    /// From the opening, walks onto the day's event tile and reads the dialogues until the night's controls are back.
    /// </summary>
    public const string ToNight = Opening + "LeftArrow 20\nLeftArrow\nwait\nSpace\nwait\nSpace\nwait\nSpace\nSpace\nwait\nSpace\nwait 13\n";

    /// <summary>
    /// One entry a command: what it printed, its frame and the screen.
    /// </summary>
    public static string[] Play(string commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using var process = Process.Start(start);
        process.StandardInput.Write(commands);
        // Closing stdin ends the game's input so it runs out of commands and exits, and ReadToEnd
        // can return.
        process.StandardInput.Close();
        // Reads all the output before WaitForExit, so a full output pipe cannot block both
        // processes.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // A blank line ends each screen. Trailing empty pieces are dropped, so index n is the nth
        // command.
        return output.Split("\n\n", StringSplitOptions.RemoveEmptyEntries);
    }
}

// Session.cs: a fresh start of the game, as `dotnet run --project example` gives it, played with typed commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every Session writes to the one Console and to static game state, so the assembly runs tests one
/// at a time.
/// </summary>
public class Session
{
    /// <summary>
    /// Collects all console output; Do returns only the slice written during its own commands.
    /// </summary>
    readonly StringWriter printed = new StringWriter();
    readonly Game game;
    /// <summary>
    /// The next index into Reach's steps, kept between calls so Reach chains go on where the last
    /// one stopped.
    /// </summary>
    int step;

    public Session()
    {
        // Clears GameManager's static instance field so no state from an earlier Session carries
        // over.
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Redirected before the Game is built, so what the game prints while starting lands in
        // Printed.
        Console.SetOut(printed);
        game = new Game();
    }

    public string Printed
    {
        get { return printed.ToString(); }
    }

    // Runs the commands, one a line, and gives what they printed.
    public string Do(string commands)
    {
        // The buffer length before the commands marks where this call's output begins.
        int from = printed.GetStringBuilder().Length;
        foreach (var line in commands.Split('\n'))
        {
            game.Command(line);
        }
        return printed.ToString().Substring(from);
    }

    public string Show(string name)
    {
        return Do("show " + name);
    }

    /// <summary>
    /// Joins copies with "\n", so Times(2, "a\nb") gives four commands: a, b, a, b.
    /// </summary>
    public static string Times(int count, string commands)
    {
        return string.Join("\n", Enumerable.Repeat(commands, count));
    }

    // Plays the round on from where the game stands, with colour 3, and stops as the scene is loaded.
    public Session Reach(string scene, int shape = 1)
    {
        // The needle touches that finish each shape: 102 for shape 1, 109 for shape 2.
        string dots = shape == 1 ? "dot 102" : "shape2_dot 109";
        // One entry per scene of the round, eight in all, from MainMenu through dress_up and back;
        // each ends with the tap that asks for the next scene.
        var steps = new[]
        {
            "tap Play PlayButton",
            shape == 1 ? "wait 1\ntap Shape1 ShapeOne" : "wait 1\ntap Shape2 ShapeTwo",
            "wait 1\ntap Colour selectionofcolor 3\ntap NextButton nextscene",
            "wait 3\ntap On On_button\nwait 20\ntap ironmachine_On moveiron\nwait 12\ntap nextbutton nextscene",
            "wait 3\n" + Times(5, $"tap sketch_{shape}_on_button On_Machine\nwait 6"),
            $"wait 3\ntap sketch_{shape}_on_button On_Machine\ntouch needle {dots}\nwait 4\ntap next gotonext",
            $"wait 3\ntap belt_dress{shape} dress{shape}_button_panal_on\ntap Belt change_dress{shape}_belt 2\n"
                + Times(136, "tap sweing_button threadanimation")
                + $"\ntap dress{shape}_texture_btn dress{shape}_texture_panal_on\ntap Texture change_dress{shape}_texture 1\nwait 16\ntap next_button nextscene",
            "wait 1\ntap b necklesspanal\ntap b glasspanal\ntap b shoespanal\ntap b bagspanal\ntap next_button nextscene",
        };
        // At most one full round per call; a scene the round never loads ends in the throw below.
        for (int left = steps.Length; left > 0; left--)
        {
            // The modulo wraps to a new round, as in MainMenu and then stitching again: five
            // steps, then three, then 8 % 8 = 0 onward.
            string loaded = Do(steps[step++ % steps.Length]);
            // Waits up to 3600 × 0.02 = 72 seconds of game time, stopping at the first scene line.
            for (int frame = 0; frame < 3600 && !loaded.Contains("scene "); frame++)
            {
                loaded += Do("wait 0.02");
            }
            // The NewLine keeps a name from matching a longer scene name that starts with it.
            if (loaded.Contains("scene " + scene + Environment.NewLine))
            {
                return this;
            }
        }
        throw new Exception("the round does not reach " + scene);
    }
}

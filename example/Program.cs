/*
 * Drives the game from standard input. Main registers the scenes and loads the menu. For each
 * non-blank line, Play parses a frame count, axis values and held names, hands them to Input.Hold
 * and steps the Host that many frames. DescribeScreen then prints the scene name, the last frame's
 * labels and one line per scene object. A line that fails to parse is reported on standard error
 * and touches neither input nor scene. The held input stays set until the next readable line
 * replaces it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the engine's host part. Loads MainMenu, then reads a line per stretch of play,
/// "FRAMES [AXIS=VALUE ...] [NAME ...]", runs that many frames with those axes set and those
/// buttons and keys held, and prints the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Invariant culture, so "0.5" parses and prints with a dot whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Plain = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Scenes.Register();
        Host.Load("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            if (Play(line))
            {
                Console.Write(DescribeScreen());
            }
            else
            {
                Console.Error.WriteLine("cannot read: " + line);
            }
        }
    }

    /// <summary>Plays one line of input; false, and nothing played, if it can't be read.</summary>
    public static bool Play(string line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps
        // left by repeated spaces.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        int frames;
        // NumberStyles.None allows digits only, so "-1", "+3" or "1.5" fail the line. "0" passes,
        // plays no frame and still prints the screen.
        if (words.Length == 0 || !int.TryParse(words[0], NumberStyles.None, Plain, out frames))
        {
            return false;
        }
        Dictionary<string, float> axes = new Dictionary<string, float>();
        List<string> held = new List<string>();
        for (int i = 1; i < words.Length; i++)
        {
            string[] parts = words[i].Split('=');
            float value;
            // "A_P3" has one part and is held, and "Horizontal_P1=0.5" has two and sets an axis.
            // "x=", "a=b=c" or a non-number value fail the whole line.
            if (parts.Length == 1)
            {
                held.Add(parts[0]);
            }
            else if (parts.Length == 2 && float.TryParse(parts[1], NumberStyles.Float, Plain, out value))
            {
                // A repeated axis name keeps its last value.
                axes[parts[0]] = value;
            }
            else
            {
                return false;
            }
        }
        // Reached only after every word parsed, so a failed line leaves the previous input in
        // place.
        Input.Hold(axes, held);
        for (int i = 0; i < frames; i++)
        {
            Host.Step();
        }
        return true;
    }

    /// <summary>The scene's name, the labels of the last frame and a line per object.</summary>
    public static string DescribeScreen()
    {
        StringBuilder screen = new StringBuilder("== " + Host.LoadedLevelName + "\n");
        foreach (string label in Host.Labels)
        {
            screen.Append("label: " + label + "\n");
        }
        foreach (GameObject gameObject in Host.Objects)
        {
            Transform transform = gameObject.transform;
            screen.Append(gameObject.name + " pos=(" + Number(transform.position.x) + ", " + Number(transform.position.y)
                + ") rot=" + Number(transform.eulerAngles.z));
            // GetComponent gives the first component of that type or null, so each part below
            // appears only for objects that carry one.
            tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
            if (sprite != null)
            {
                Color color = sprite.color;
                screen.Append(" sprite=" + (sprite.spriteName ?? "none") + " color=(" + Number(color.r) + ", "
                    + Number(color.g) + ", " + Number(color.b) + ", " + Number(color.a) + ")");
            }
            Renderer renderer = gameObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                screen.Append(" shown=" + renderer.enabled);
            }
            tk2dSpriteAnimator animator = gameObject.GetComponent<tk2dSpriteAnimator>();
            if (animator != null)
            {
                screen.Append(" anim=" + (animator.clipName ?? "none"));
            }
            PlayerMovement player = gameObject.GetComponent<PlayerMovement>();
            if (player != null)
            {
                screen.Append(" health=" + player.health + " repair=" + player._needRepair);
            }
            CapturePoint point = gameObject.GetComponent<CapturePoint>();
            if (point != null)
            {
                screen.Append(" owner=" + point.owner);
            }
            Node_Script node = gameObject.GetComponent<Node_Script>();
            if (node != null)
            {
                screen.Append(" nodeowner=" + node.nodeowner);
            }
            screen.Append("\n");
        }
        return screen.ToString();
    }

    static string Number(float value)
    {
        // Adding 0f turns -0 into +0, so a zero never prints as "-0". The "0.##" format keeps at
        // most two decimals, so -11.1056 prints as "-11.11".
        return (value + 0f).ToString("0.##", Plain);
    }
}

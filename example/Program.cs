/*
 * Drives the game from a text script on standard input. Start registers the scene builders, loads
 * the garage and calls Host.Flush. The loop then hands each line to Execute, which turns it into a
 * button click, a dropdown or slider change, a timed wait or a printout of the visible UI. Find
 * and Look read Host.Objects, so they see only the objects that are active after the last Host
 * step. PlayerPrefs.Save runs once, after the input ends or a quit command arrives.
 */
using System;
using System.Globalization;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scenes, loads "Garage" and reads commands from standard input, one a line
/// (tap NAME [N], pick NAME VALUE, slide NAME VALUE, wait SECONDS, look, quit). Run with "--test" to start with
/// GameContext.isTest set.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Only an argument that is exactly "--test" counts.
        Start(args.Contains("--test"));
        string line;
        // ReadLine gives null at the end of input, so the loop also stops without a quit command.
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        PlayerPrefs.Save();
    }

    public static void Start(bool isTest)
    {
        // The builders must be registered before LoadScene, because loading "Garage" runs the
        // builder that Register hands to Host.
        Scenes.Register(isTest);
        SceneManager.LoadScene("Garage");
        Host.Flush();
    }

    /// <summary>Runs one command; false for quit. A tap, pick or slide takes one frame.</summary>
    public static bool Execute(string line)
    {
        // RemoveEmptyEntries makes repeated spaces harmless. A blank line gives no words, so it
        // falls to the default branch and prints the command list.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "tap":
                // N counts only active, interactable buttons with that name. For example, "tap
                // btnPlay 2" clicks the second such button; a disabled one in between is not
                // counted.
                Button button = Find<Button>(w[1], w.Length > 2 ? int.Parse(w[2]) : 1, b => b.interactable);
                if (button == null) Console.WriteLine("no active button " + string.Join(" ", w.Skip(1)));
                else button.onClick.Invoke();
                // The frame advances even when no button was found.
                Host.Frames(1);
                break;
            case "pick":
                // Unlike tap, pick takes the first active dropdown of that name whether or not it
                // is interactable.
                Find<Dropdown>(w[1], 1, d => true).value = int.Parse(w[2]);
                Host.Frames(1);
                break;
            case "slide":
                // Parsing with the invariant culture means "0.5" reads the same on any system
                // locale.
                Find<Slider>(w[1], 1, s => true).value = float.Parse(w[2], CultureInfo.InvariantCulture);
                Host.Frames(1);
                break;
            case "wait":
                // A wait advances Host by a length of time, not by a single frame.
                Host.Seconds(float.Parse(w[1], CultureInfo.InvariantCulture));
                break;
            case "look":
                Look();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: tap NAME [N], pick NAME VALUE, slide NAME VALUE, wait SECONDS, look, quit");
                break;
        }
        return true;
    }

    static T Find<T>(string name, int n, Func<T, bool> usable) where T : Component
    {
        // Matches keep Host.Objects order; Skip(n - 1) then picks the nth match. When there are
        // fewer than n matches, FirstOrDefault returns null. If n is 0 or less, nothing is
        // skipped, so the result is the first match.
        return Host.Objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>())
            .Where(c => c != null && usable(c)).Skip(n - 1).FirstOrDefault();
    }

    static void Look()
    {
        // Buttons print in brackets, texts print their content, and images print only while partly
        // filled. For example, a fillAmount of 0.25 prints "NAME: fill 0.25".
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy))
        {
            Button b = g.GetComponent<Button>();
            Text t = g.GetComponent<Text>();
            Image i = g.GetComponent<Image>();
            if (b != null) Console.WriteLine("[" + g.name + (b.interactable ? "]" : "] (disabled)"));
            if (t != null) Console.WriteLine(g.name + ": " + t.text);
            if (i != null && i.fillAmount < 1) Console.WriteLine(g.name + ": fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }
}

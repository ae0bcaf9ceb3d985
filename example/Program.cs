// The start: plays the engine's part for scene 0, the main menu, on the engine stand-in. Each
// argument names a menu button to click: play, option, leaderboard, achievement, shop, about, exit.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The main_menu component that BuildMainMenu attaches to the scene; Main reads its button
    /// fields once the scene is built.
    /// </summary>
    static main_menu menu;

    static void Main(string[] args)
    {
        Host.AddScene("main_menu", BuildMainMenu);
        SceneManager.LoadScene(0);
        // Two frames let the pending scene be built and give main_menu its Start and frame
        // messages before the three texts are read.
        Host.Frame(2);
        foreach (var name in new[] { "coin", "xp", "playerLevel" })
            Console.WriteLine(GameObject.Find(name).GetComponent<Text>().text);

        // Maps each accepted command-line word to the main_menu field holding that button; a word
        // missing here is reported as "no button".
        var buttons = new Dictionary<string, Button>
        {
            ["play"] = menu.playB, ["option"] = menu.optionB, ["leaderboard"] = menu.leaderboardB,
            ["achievement"] = menu.achievmentB, ["shop"] = menu.shopB, ["about"] = menu.about, ["exit"] = menu.exitB,
        };
        foreach (var arg in args)
        {
            // An unknown word is reported and skipped, so the words after it still run.
            if (!buttons.TryGetValue(arg, out var button)) { Console.WriteLine("no button " + arg); continue; }
            // Clearing first means the count checked below only reflects requests made by this one
            // click.
            Social.shown.Clear();
            Host.Click(button);
            // The checks run in order: a quit request wins, then any social requests, and
            // otherwise the scene name, which is the pending one if the click asked for a load,
            // since no frame runs between click and print.
            if (Application.quitRequested) Console.WriteLine("quit");
            else if (Social.shown.Count > 0) Console.WriteLine("asked the social service for: " + string.Join(", ", Social.shown));
            else Console.WriteLine("scene: " + Host.SceneName);
        }
    }

    /// <summary>Scene 0: what main_menu finds by name and holds in its fields.</summary>
    static void BuildMainMenu()
    {
        // The objects main_menu looks up by name are created before it is added, because
        // AddComponent awakes it at once on an active object.
        foreach (var name in new[] { "coin", "xp", "playerLevel" }) new GameObject(name).AddComponent<Text>();
        new GameObject("music").AddComponent<AudioSource>();
        menu = new GameObject("menu").AddComponent<main_menu>();
        menu.playB = NewButton("play"); menu.optionB = NewButton("option"); menu.leaderboardB = NewButton("leaderboard");
        menu.achievmentB = NewButton("achievement"); menu.about = NewButton("about"); menu.shopB = NewButton("shop");
        menu.exitB = NewButton("exit");
        menu.res = new GameObject("res");
        menu.res.transform.position = new Vector3(1280, 720, 0);
        menu.levels_coin = new List<int>();
        menu.levels_xp = new List<int>();
    }

    static Button NewButton(string name) => new GameObject(name).AddComponent<Button>();
}

// Plays the Unity player's part: one scene holding each script of src/, their messages, and one frame for each typed line.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

MonoBehaviour[] scripts = { new GameTimer(), new Menü(), new TimeManager(), new WheatField { harvestText = new TMP_Text() }, new Zeitdifferenz(), new ende() };
foreach (var script in scripts) script.SendMessage("Start");

for (string line; !Application.quitting && (line = Console.ReadLine()) != null && line != "quit";)
{
    Input.keyDown = Enum.IsDefined(typeof(KeyCode), line) ? Enum.Parse<KeyCode>(line) : null;
    // A button click calls a public method of the script that has it.
    scripts.FirstOrDefault(script => script.GetType().GetMethod(line, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null)?.SendMessage(line);
    foreach (var script in scripts)
    {
        script.SendMessage("Update");
        script.SendMessage("OnGUI");
    }
}

foreach (var script in scripts) script.SendMessage("OnApplicationQuit");

using UnityEngine;
using System;

public class TimeManager : MonoBehaviour
{
    private DateTime lastTime;
    private GUIStyle labelStyle;

    void Start()
    {
        // Überprüfe, ob bereits eine zuvor gespeicherte Zeit vorhanden ist, ansonsten verwende die aktuelle Zeit
        if (PlayerPrefs.HasKey("LastTime"))
        {
            string savedTime = PlayerPrefs.GetString("LastTime");
            // DateTime.Parse uses the current culture, so it has to match the culture that wrote
            // the string with ToString at quit.
            lastTime = DateTime.Parse(savedTime);
        }
        else
        {
            lastTime = DateTime.Now;
        }
    }

    void OnApplicationQuit()
    {
        // Speichere die aktuelle Zeit beim Beenden des Spiels
        string currentTime = DateTime.Now.ToString();
        PlayerPrefs.SetString("LastTime", currentTime);
        PlayerPrefs.Save();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, and each run recomputes this from the clock.
        TimeSpan timePassed = DateTime.Now - lastTime;

        // Format the passed time as a string
        string timeString = string.Format("{0} Stunden, {1} Minuten, {2} Sekunden", (int)timePassed.TotalHours, timePassed.Minutes, timePassed.Seconds);

        // Display the passed time
        GUI.Label(new Rect(10, 10, 600, 20), "Vergangene Zeit: " + timeString + "Sekunden: ");
    }
}

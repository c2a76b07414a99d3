using UnityEngine;
using System;

public class GameTimer : MonoBehaviour
{
    private DateTime gameEndTime;

    void Start()
    {
        StartGame();
    }

    void Update()
    {
        // Escape only logs; nothing stops Update from running afterwards.
        if (Input.GetKeyDown(KeyCode.Escape)) // Beispiel für Spielende: Press "Escape" to end the game
        {
            EndGame();
        }

        if (Input.GetKeyDown(KeyCode.R)) // Beispiel für Spielstart: Press "R" to start the game
        {
            StartGame();
        }
    }

    /// <summary>
    /// Each call, including every R press, moves the end time to ten seconds from now.
    /// </summary>
    void StartGame()
    {
        // Setze die neue Spielende-Zeit auf 10 Sekunden später als das Spielstart-Zeitpunkt
        gameEndTime = DateTime.Now.AddSeconds(10);

        // Hier würdest du normalerweise das Spiel starten (z.B. eine diverse Funktion aufrufen, die die Spielwelt initialisiert)
        Debug.Log("Spiel gestartet");
        Debug.Log("Spiel endet um: " + gameEndTime.ToString());
    }

    /// <summary>
    /// Subtracts now from the end time, so the result is positive before the end time and negative
    /// after it, e.g. four seconds past gives -4.
    /// </summary>
    void EndGame()
    {
        // Berechnung der Zeit zwischen Spielende und erneutem Start
        TimeSpan timeElapsed = gameEndTime.Subtract(DateTime.Now);

        // Hier würdest du normalerweise das Spiel beenden (z.B. eine diverse Funktion aufrufen, die die Spielwelt beendet)
        Debug.Log("Spiel beendet");
        Debug.Log("Zeitraum zwischen Ende und erneutem Start: " + timeElapsed.TotalSeconds + " Sekunden");
    }
}

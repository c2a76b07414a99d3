using UnityEngine;

public class Zeitdifferenz : MonoBehaviour
{
    private System.DateTime gameEndTime;
    private System.TimeSpan timeElapsed;

    /// <summary>
    /// Reads the same GameEndTime key that WheatField writes, so either class's quit handler
    /// supplies it.
    /// </summary>
    void Start()
    {
        // Überprüfe, ob eine vorherige Endzeit gespeichert ist
        if (PlayerPrefs.HasKey("GameEndTime"))
        {
            // Lade die gespeicherte Endzeit und berechne die vergangene Zeit seit dem letzten Beenden
            string endTimeString = PlayerPrefs.GetString("GameEndTime");
            long ticks = System.Convert.ToInt64(endTimeString);
            gameEndTime = new System.DateTime(ticks);
            // Both times are local clock times, so a clock change between sessions can make this
            // negative.
            timeElapsed = System.DateTime.Now - gameEndTime;

            Debug.Log("Vergangene Zeit seit dem letzten Beenden: " + timeElapsed.TotalSeconds + " Sekunden");
        }
    }

    void OnApplicationQuit()
    {
        // Speichere die aktuelle Zeit beim Beenden des Spiels
        gameEndTime = System.DateTime.Now;
        long ticks = gameEndTime.Ticks;

        // Speichere die Ticks als String in PlayerPrefs
        PlayerPrefs.SetString("GameEndTime", ticks.ToString());
        PlayerPrefs.Save();
    }
}

using UnityEngine;
using TMPro; // Wichtig: Stellt sicher, dass Sie die TextMeshPro-Bibliothek verwenden

public class WheatField : MonoBehaviour
{
    public TMP_Text harvestText; // Referenz auf das Textelement für die Anzeige der Ernte

    public int wheatCount;
    public int neuerweizen;
    public double neuerweizen2;
    public System.DateTime gameEndTime;
    public System.TimeSpan timeElapsed;

    public void Start()
    {
        neuerweizen = 0;
        // With no saved end time, wheatCount keeps its serialized value instead of the saved
        // WheatCount.
        if (PlayerPrefs.HasKey("GameEndTime"))
        {
            string endTimeString = PlayerPrefs.GetString("GameEndTime");
            long ticks = System.Convert.ToInt64(endTimeString);
            gameEndTime = new System.DateTime(ticks);

            // Berechne die vergangene Zeit seit dem letzten Beenden des Spiels
            timeElapsed = System.DateTime.Now - gameEndTime;
            Debug.Log("Vergangene Zeit seit dem letzten Beenden: " + timeElapsed.TotalSeconds + " Sekunden");
            // Passe die zusätzlich geernteten Säcke basierend auf der vergangenen Zeit an
            neuerweizen2 =(( timeElapsed.TotalSeconds)/6) ;
            // The cast to float and rounding to nearest means 8 seconds (1.33) gives 1 and 9
            // seconds (1.5) gives 2.
            neuerweizen = Mathf.RoundToInt((float)neuerweizen2);
            wheatCount = PlayerPrefs.GetInt("WheatCount", 0); // Default-Wert, wenn nicht vorhanden, ist 0
            Debug.Log("Zusätzlicher Weizen: " + neuerweizen);
            // The -1 offsets the harvest InvokeRepeating fires at time zero, so the restored count
            // grows by neuerweizen in total.
            wheatCount+= neuerweizen-1;
            // Benutze PlayerPrefs, um den Stand des wheatCount zu speichern und beim Start wiederherzustellen

        }

        // Starte die wiederholte Ausführung der Methode HarvestWheat alle 6 Sekunden
        InvokeRepeating("HarvestWheat", 0f, 6f); //Sekunden bis erste Ernte, Sekunden bis weitere Ernten
    }

    public void HarvestWheat()
    {
        wheatCount++;
        UpdateHarvestText();
        // Writes the count on every harvest but calls no Save; persisting relies on Unity or the
        // quit handler.
        PlayerPrefs.SetInt("WheatCount", wheatCount);
    }
    
    public void UpdateHarvestText()
    {
        // Aktualisiere den Text auf dem Canvas mit der aktuellen Anzahl der geernteten Weizensäcke
        harvestText.text = "Ernte: " + wheatCount.ToString() + " Säcke Weizen";
    }

    public void löschen(){
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Debug.Log("PlayerPrefs wurden gelöscht!");
            CancelInvoke("HarvestWheat");
            wheatCount = 0;
            // Restarts after DeleteAll, so no saved end time exists and the count starts again from 0;
            // CancelInvoke above avoids a second repeating harvest.
            Start();
    }
    public void OnApplicationQuit()
    {
        // Speichere die aktuelle Zeit beim Beenden des Spiels
        gameEndTime = System.DateTime.Now;
        long ticks = gameEndTime.Ticks;

        // Speichere die Ticks als String in PlayerPrefs
        PlayerPrefs.SetString("GameEndTime", ticks.ToString());
        PlayerPrefs.Save();
    }
}

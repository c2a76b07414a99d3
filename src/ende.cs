/*
 * Logs the end, then quits the player; Application.Quit is ignored inside the Unity editor.
 */
using UnityEngine;

public class ende : MonoBehaviour
{
    public void spielende(){

        Debug.Log("Spiel beendet");
        Application.Quit();
    }
}

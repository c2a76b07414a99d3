/*
 * Loads the scene at build index 1 or 0, or erases all saved PlayerPrefs keys, when its public
 * methods are called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menü : MonoBehaviour
{
    public void gameplay(){
        SceneManager.LoadScene(1);
    }

    public void gamemenü(){
        SceneManager.LoadScene(0);
    }

    public void löschenalles(){
        PlayerPrefs.DeleteAll();
    }

}

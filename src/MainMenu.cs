/*
 * Shows or hides Menu by flipping its active state on each call.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject Menu;

    public void ToggleMenu()
    {
        Menu.SetActive(!Menu.activeSelf);
    }
}

/*
 * MonoBehaviour with an empty OnGUI, so it draws nothing.
 */
using UnityEngine;

public class HyperSaveTest : MonoBehaviour
{
    void OnGUI()
    {
    }
}

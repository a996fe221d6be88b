/*
 * Hides its own GameObject and ignores the GameObject it is passed.
 */
using UnityEngine;

public class DeactivateObject : MonoBehaviour
{
    public void Deactivate(GameObject ignored)
    {
        gameObject.SetActive(false);
    }
}

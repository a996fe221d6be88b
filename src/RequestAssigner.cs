using UnityEngine;

/// <summary>
/// Empty component; it currently does nothing.
/// </summary>
public class RequestAssigner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

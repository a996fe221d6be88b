/*
 * Shows sfxOn while the Toggle on this GameObject is on and sfxOff while it is off. Start applies
 * the state once, and ChangeToOff reapplies it whenever it is called.
 */
using UnityEngine;

public class TurnOnOffToggle : MonoBehaviour
{
    public GameObject sfxOff;
    public GameObject sfxOn;
    // Start is called before the first frame update
    void Start()
    {
        ChangeToOff();
    }


    public void ChangeToOff(){
        if(GetComponent<UnityEngine.UI.Toggle>().isOn){
            sfxOff.SetActive(false);
            sfxOn.SetActive(true);
        }else{
            sfxOff.SetActive(true);
            sfxOn.SetActive(false);
        }
    }



}

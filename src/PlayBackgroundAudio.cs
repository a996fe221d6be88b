using UnityEngine;
using RensaVia.CentrilizedManager;
using RensaVia.AudioManagement;

public class PlayBackgroundAudio : MonoBehaviour
{
    string musicName;

    // Start is called before the first frame update
    void Start()
    {
        // Music plays only when the audio manager is registered; otherwise the scene stays silent.
        ToolAudioManager audioManager = (ToolAudioManager)HyperManager.GetManager<ToolAudioManager>();
        if (audioManager != null)
        {
            audioManager.PlayMusic("BGOpen");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

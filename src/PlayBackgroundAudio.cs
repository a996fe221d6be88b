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
        ToolAudioManager CentralHyperManager = (ToolAudioManager)HyperManager.GetManager<ToolAudioManager>();
        if (CentralHyperManager != null)
        {
            CentralHyperManager.PlayMusic("BGOpen");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Test button handler that plays the DoorClosed sound collection through the audio manager fetched
 * once from HyperManager in Start.
 */
using UnityEngine;
using RensaVia.AudioManagement;
using RensaVia.CentrilizedManager;



public class TestAudio : MonoBehaviour
{
	private ToolAudioManager _audioManager;

    void Start()
    {
       _audioManager = (ToolAudioManager)HyperManager.GetManager<ToolAudioManager>();
        
    }

    public void TestAudioButton()
    {
       
         
        // Playback is skipped if the lookup in Start returned nothing.
        if (_audioManager != null)
        {
            _audioManager.PlaySoundFromCollection(ACollectionType.DoorClosed);
        }
      
    }
}

/*
 * Plays the minigame bounce sound from the shared audio collection each time this object's 2D
 * trigger meets a collider tagged "Goal".
 */
using UnityEngine;
using RensaVia.AudioManagement;

public class PlayBunnyAudio : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Goal")
        { 
                Hyper.Audio.PlaySoundFromCollection(ACollectionType.MinigameBounce);
        }
    }
}

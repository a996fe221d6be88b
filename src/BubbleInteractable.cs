/*
 * Reusable bubble that a spawner places with Trigger and that retires itself when it hits an
 * object tagged Goal. On that hit it hides itself and plays a sound; a bubble tagged Coin also
 * adds one animated coin at its position. It then raises the static OnCollision so a pool owner
 * can take it back.
 */
using UnityEngine;

public class BubbleInteractable : MonoBehaviour
{
    public delegate void BubbleInteracted(BubbleInteractable bubble);

    public static event BubbleInteracted OnCollision;

    public void Trigger(Vector3 SpawnPosition)
    {
        gameObject.SetActive(true);
        transform.position = SpawnPosition;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Goal")
        {
            gameObject.SetActive(false);
            if (transform.CompareTag("Coin"))
            {
                Inventory.AddAnimatedCoins(1, transform.position);
                Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.CoinsSingle);
            }
            else
            {
                Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.MenuTap);
            }

            // The event is raised only after the bubble is inactive, so a listener can requeue it
            // right away; being static, every subscriber hears every bubble's hit.
            if (OnCollision != null)
                OnCollision.Invoke(this);
        }
    }
}

/*
 * A coin slides from an origin toward an end point and can be collected by hovering over it or
 * clicking it once it has stopped. TriggerMovement restarts MoveRoutine, which lerps the coin over
 * fixed updates and then marks it interactable. TryLaunch then adds one animated coin to
 * Inventory, hides the coin, raises OnCoinRedemed and plays a coin sound.
 */
using System;
using System.Collections;
using RensaVia.AudioManagement;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LerpCoin : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler
{
    public delegate void LerpCoinCall(LerpCoin caller);
    public static event LerpCoinCall OnCoinRedemed;

    private IEnumerator moveCoroutine;
    private bool interactable;
    public GameObject Particle;

    private int publicID = -1;

    public void TriggerMovement(Vector3 Origin, Vector3 EndPoint, int PublicID = -1)
    {
        // The extra particle shows on about one launch in ten.
        Particle.SetActive(UnityEngine.Random.value < 0.1f);
        if (moveCoroutine != null)
        {
            this.StopCoroutine(moveCoroutine);
        }

        moveCoroutine = MoveRoutine(Origin, EndPoint);
        this.gameObject.SetActive(true);
        this.StartCoroutine(moveCoroutine);
        publicID = PublicID;
    }

    private IEnumerator MoveRoutine(Vector3 Origin, Vector3 EndPoint)
    {
        // The stop point is clamped to [0.2,1], so the coin stops between 20% of the way and the
        // full distance. With Limit 0.5 and steps of 0.05, the loop runs ten fixed updates before
        // the final placement.
        float Limit = Mathf.Clamp(UnityEngine.Random.value, 0.2f, 1.0f);
        float t = 0;
        float timeStep = 0.05f;
        interactable = false;
        while (t < Limit)
        {
            this.transform.position = Vector3.Lerp(Origin, EndPoint, t);
            t += timeStep;
            yield return new WaitForFixedUpdate();
        }

        this.transform.position = Vector3.Lerp(Origin, EndPoint, t);

        interactable = true;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        TryLaunch();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        TryLaunch();
    }

    /// <summary>
    /// The id is not read; this behaves exactly like a click.
    /// </summary>
    public void ForcedLaunch(int id)
    {
        TryLaunch();
    }
    public void TryLaunch()
    {
        // Pointer events are ignored while the coin is still moving. Deactivating the coin
        // afterwards keeps it from being redeemed twice until it is launched again.
        if (interactable)
        {
            Inventory.AddAnimatedCoins(1, this.transform.position);
            this.gameObject.SetActive(false);

            if (OnCoinRedemed != null)
            {
                OnCoinRedemed(this);
            }

            publicID = -1;

            Hyper.Audio.PlaySoundFromCollection(ACollectionType.CoinsSingle);
        }
    }
}

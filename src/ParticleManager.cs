using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class is the manager for the curved particles in the MonoScene 
/// Is a memory manager
/// </summary>
public class ParticleManager : MonoBehaviour
{
    /// <summary>
    /// Values index ParticleTargets, so the inspector array must follow this order.
    /// </summary>
    public enum eParticleTarget
    {
        coins,
        gems,
        fish,
        book,
        experience,
        slot1,
        slot2,
        slot3,
        love,
        star
    }

    /// <summary>
    /// Singleton-esque
    /// </summary>
    public static ParticleManager instance = null;

    /// <summary>
    /// Prefab to be instatiated as a Curved Animation
    /// </summary>
    public CurvedAnimation prefab;

    /// <summary>
    /// Memory pool of currencies
    /// </summary>
    public Queue<CurvedAnimation> currencyPool = new Queue<CurvedAnimation>();

    /// <summary>
    /// Targets list for particles
    /// </summary>
    public Transform[] ParticleTargets;

    /// <summary>
    /// Sprites for particles
    /// </summary>
    public Sprite[] ParticleSprites;

    /// <summary>
    /// Particle emitters keyed by animation
    /// </summary>
    public Dictionary<CurvedAnimation, ParticleSystem> eggnergyEmitters = new Dictionary<CurvedAnimation, ParticleSystem>();


    /// <summary>
    /// Static count shared by all instances.
    /// </summary>
    public static int ActiveEggnergies;


    // Start is called before the first frame update
    private void Start()
    {
        // Set in Start, not Awake, so calls made from other Awake methods find instance still
        // null.
        instance = this;
    }

    private void CreateNewObject()
    {
        // A new particle is created only when the pool is empty, so the pool grows to the peak
        // number in flight.
        currencyPool.Enqueue(Instantiate(prefab, this.transform));
        currencyPool.Peek().transform.SetParent(this.transform);
        // Subscribing here makes every particle return itself to the pool when its animation ends.
        currencyPool.Peek().AnimationEnd += EnqueueParticle;
    }

    /// <summary>
    /// Spawns one particle per step, a delay apart; only the last one gets endCallback, the rest
    /// get intervalCallback. Example: steps 5, delay 0.1 gives spawns over 0.4 seconds.
    /// </summary>
    private IEnumerator SpawnBunchRoutine(int steps, Vector3 position, Sprite iSprite, eParticleTarget Target, float delay = 0.1f,
                                        System.Action endCallback = null, System.Action intervalCallback = null, System.Action spawnCallback = null)
    {
        for (int i = 0; i < steps; ++i)
        {
            if (i == steps - 1)
            {
                // LastOne
                if (endCallback != null)
                {
                    instance.SpawnParticle(position, iSprite, Target, endCallback);
                }
                else
                {
                    instance.SpawnParticle(position, iSprite, Target, null);
                }
            }
            else
            {
                if (intervalCallback != null)
                {
                    instance.SpawnParticle(position, iSprite, Target, intervalCallback);
                }
                else
                {
                    instance.SpawnParticle(position, iSprite, Target, null);
                }
            }

            if (spawnCallback != null)
            {
                spawnCallback();
            }

            yield return new WaitForSeconds(delay);
        }
    }

    public void SpawnBunch(int steps, Vector3 ImagePosition, Sprite iSprite, eParticleTarget Target, float delay = 0.1f,
                            System.Action endCallback = null, System.Action intervalCallback = null, System.Action spawnCallback = null)
    {
        StartCoroutine(SpawnBunchRoutine(steps, ImagePosition, iSprite, Target, delay, endCallback, intervalCallback, spawnCallback));
    }

    /// <summary>
    /// Fetches a currency from the pool
    /// </summary>
    /// <param name="origin">World position of the animation start point</param>
    public void SpawnParticle(Vector3 origin, Sprite iSprite, eParticleTarget target, System.Action endCallBack = null)
    {
        // Spawning is skipped while the manager is inactive, since particles are its children.
        if (!this.transform.gameObject.activeSelf)
        {
            return;
        }

        if (currencyPool.Count == 0)
        {
            CreateNewObject();
        }

        // Setup goes through Peek, then Dequeue hands out that same particle.
        if (endCallBack != null)
        {
            currencyPool.Peek().endCall = endCallBack;
        }

        // A null sprite keeps whatever sprite the pooled particle last showed.
        if (iSprite != null)
        {
            currencyPool.Peek().mRenderer.sprite = iSprite;
        }

        currencyPool.Dequeue().Play(origin, ParticleTargets[(int)target].position, iSprite);
    }

    /// <summary>
    /// Fetches a currency from the pool
    /// </summary>
    /// <param name="origin">World position of the animation start point</param>
    public void SpawnParticle(Vector3 origin, Sprite iSprite, Transform target, System.Action endCallBack = null)
    {
        if (currencyPool.Count == 0)
        {
            CreateNewObject();
        }

        if (endCallBack != null)
        {
            currencyPool.Peek().endCall = endCallBack;
        }

        if (iSprite != null)
        {
            currencyPool.Peek().mRenderer.sprite = iSprite;
        }

        currencyPool.Dequeue().Play(origin, target.position, iSprite);
    }

    /// <summary>
    /// Enqueues back the particle to the Pool
    /// </summary>
    /// <param name="lAnimation">Animation that notified it was about to end.</param>
    private void EnqueueParticle(CurvedAnimation lAnimation)
    {
        // Deactivated here before being queued, so pooled particles stay hidden until Play turns
        // them on.
        lAnimation.gameObject.SetActive(false);
        currencyPool.Enqueue(lAnimation);
    }
}

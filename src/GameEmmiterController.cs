using RensaVia.AudioManagement;
using UnityEngine;

/// <summary>
/// This class works as a sub-manager for the particle system, this are particles that don't have any kind of animation.
/// delegating particles will be dealt somewhere else.
/// Activated around the client for VFX purposes
/// </summary>
public class GameEmmiterController : MonoBehaviour
{
    public ParticleSystem[] emitters;

    public static GameEmmiterController instance;

    /// <summary>
    /// Called on Awake event
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The enum value is used as an index into emitters, so the array order must match
    /// eEmitterType.
    /// </summary>
    public void EmmitAtPosition(eEmitterType emiterType, Vector3 position, int Quantity = 1)
    {
        // One shared emitter is moved and burst, so two calls in the same frame share a position.
        emitters[(int)emiterType].transform.position = position;
        emitters[(int)emiterType].Emit(Quantity);
    }
}

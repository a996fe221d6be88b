/*
 * Shows the native rate-this-app prompt at once through the VoxelBusters utility and logs each
 * call.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class RateMeManager : MonoBehaviour
{

    public RateMeManager() { }

    public void CallPopup()
    {
        Debug.Log("-- CallPopup --");
        NPBinding.Utility.RateMyApp.AskForReviewNow();
    }
}

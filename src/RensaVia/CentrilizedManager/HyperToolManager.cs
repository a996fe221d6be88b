using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    /// <summary>
    /// A tool manager placed under the HyperManager, which calls Init on it once.
    /// </summary>
    public abstract class HyperToolManager : MonoBehaviour
    {
        public abstract void Init();
    }
}

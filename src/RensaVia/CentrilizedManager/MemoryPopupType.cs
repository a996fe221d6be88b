/*
 * Names two popup kinds; Cached is 0 and Disposable is 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.CentrilizedManager
{
    public enum MemoryPopupType
    {
        Cached,
        Disposable
    }
}

/*
 * Manager whose Init override only writes a message to the Unity log.
 */
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public class ToolAnalitycsManager : HyperToolManager
    {
        public override void Init()
        {
            Debug.Log("Init From Analitycs Manager");
        }

    }
}

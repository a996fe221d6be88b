using System;
using System.Collections.Generic;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    /// <summary>
    /// The central manager of the scene: registers the tool managers under it and initializes each
    /// one once, with the notification manager.
    /// </summary>
    public class HyperManager : MonoBehaviour
    {
        public static HyperManager instance;
        static readonly Dictionary<Type, HyperToolManager> managers = new Dictionary<Type, HyperToolManager>();

        public NotificationManager notifications;
        public ShareManager share;

        void Awake()
        {
            instance = this;
            managers.Clear();
            foreach (HyperToolManager manager in GetComponentsInChildren<HyperToolManager>(true))
            {
                managers[manager.GetType()] = manager;
                manager.Init();
            }
            if (notifications != null)
                notifications.Init();
        }

        /// <summary>
        /// The registered manager of that type, or null when there is none.
        /// </summary>
        public static HyperToolManager GetManager<T>() where T : HyperToolManager
        {
            HyperToolManager manager;
            managers.TryGetValue(typeof(T), out manager);
            return manager;
        }
    }
}

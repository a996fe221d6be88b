// Stand-in for TextMeshPro (TMPro), Unity's AudioMixer (UnityEngine.Audio) and Unity Analytics
// (UnityEngine.Analytics): texts, dropdown values and exposed mixer floats are kept; an analytics event
// prints one line. Not the real packages.
using System;
using System.Collections.Generic;

namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.Object { }
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public string text { get; set; } = "";
        public int maxVisibleCharacters { get; set; } = 99999;
        public TMP_FontAsset font { get; set; }
    }
    public class TextMeshPro : TMP_Text { }
    public class TextMeshProUGUI : TMP_Text { }
    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        [Serializable] public class DropdownEvent : UnityEngine.Events.UnityEvent<int> { }
        public class OptionData { public string text; public OptionData(string text) { this.text = text; } }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        int v;
        public int value { get => v; set { if (v == value) return; v = value; onValueChanged.Invoke(v); } }
        public void SetValueWithoutNotify(int value) => v = value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { public AudioMixer audioMixer { get; set; } }
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
        /// <summary>
        /// Any name is stored and true is returned here. Unity's AudioMixer returns false and
        /// changes nothing for a name that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { exposed[name] = value; return true; }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }
    public static class Analytics
    {
        public static bool enabled { get; set; } = true;
        public static readonly List<string> Sent = new List<string>();
        public static AnalyticsResult CustomEvent(string customEventName)
        {
            if (!enabled) return AnalyticsResult.AnalyticsDisabled;
            Sent.Add(customEventName);
            Debug.Log("[Analytics] event " + customEventName);
            return AnalyticsResult.Ok;
        }
    }
}

// Stand-in for the Unity engine (not Unity's code): the UI controls and events that the game's scripts use.
// A control's value set from code calls its listeners when it changes, as in Unity.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Behaviour
    {
        int current;
        public List<string> options = new List<string>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public int value
        {
            get => current;
            set
            {
                // With no options this clamps to 0 and may call listeners, while Unity's Dropdown
                // leaves its value unchanged when the list is empty.
                value = System.Math.Clamp(value, 0, System.Math.Max(options.Count - 1, 0));
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        /// <summary>
        /// Clears every listener because this stub keeps no persistent ones, while Unity's version
        /// removes only listeners added from code and keeps those set in the Inspector.
        /// </summary>
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToList()) l(arg0); }
    }
}

// Namespaces that the scripts only name in their usings.
namespace UnityEngine.SceneManagement { class SceneManager { } }
namespace UnityEngine.EventSystems { class EventSystem { } }
namespace UnityEngine.Purchasing { class CodelessIAPStoreListener { } }

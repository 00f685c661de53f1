// Stand-in for the Unity engine's events, UI components and scene manager (no rendering): the UI keeps its values and
// raises its events; LoadScene has Host.cs build the registered scene before the next frame.
using System.Collections.Generic;
using Stubs;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float current;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return current; }
            set
            {
                // Always clamped to 0..1 here, because this stub has no minValue or maxValue;
                // Unity's Slider clamps to those two, which default to 0 and 1.
                value = Mathf.Clamp01(value);
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Dropdown : Behaviour
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        int current;
        public DropdownEvent onValueChanged = new DropdownEvent();

        /// <summary>
        /// Write-only in this stub, unlike Unity's Dropdown, whose value can also be read back.
        /// </summary>
        public int value
        {
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene }; }
    }
}

namespace DG.Tweening
{
    /// <summary>The tween library's namespace, which PauseView and PopularizeView import but do not use; a namespace
    /// needs a type to be seen from another assembly.</summary>
    internal static class Namespace
    {
    }
}

/*
 * Base of every view. Each subclass T keeps a static Instance that its Awake sets, plus a root
 * UIGameObject that Hide switches off. RegisterBtn adds click listeners with no argument, an int
 * or a bool.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Base of every view: a per-type singleton whose root object is shown and hidden, with button helpers.</summary>
public class PanelBase<T> : MonoBehaviour where T : PanelBase<T>
{
    public delegate void RegisterNull();

    public delegate void RegisterNum(int i);

    public delegate void RegisterBool(bool b);

    public static T Instance;

    public GameObject UIGameObject;

    public virtual void Awake()
    {
        // A later Awake of the same type replaces Instance, so only the last awakened panel of
        // each type is reachable.
        Instance = (T)this;
    }

    public void Hide()
    {
        UIGameObject.SetActive(false);
    }

    protected void RegisterBtn(Button btn, RegisterNull handler)
    {
        btn.onClick.AddListener(() => handler());
    }

    protected void RegisterBtn(Button btn, RegisterNum handler, int i)
    {
        // The value is captured per call, so each button reports its own number.
        btn.onClick.AddListener(() => handler(i));
    }

    protected void RegisterBtn(Button btn, RegisterBool handler, bool b)
    {
        btn.onClick.AddListener(() => handler(b));
    }
}

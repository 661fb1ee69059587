// The engine's part: builds the scene in code, sends Awake and Start, clicks and steps frames.
using System;
using System.Reflection;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine start-up is reproduced by call order: components are added, serialized fields are filled,
/// and only then are Awake or Start sent through SendMessage.
/// </summary>
public static class Scene
{
    /// <summary>
    /// All components are added before Awake is sent, so AudioManager.Awake finds the AudioSource.
    /// SendMessage goes in the order components were added, so AudioManager wakes before
    /// GameManager. Each call makes a new object and replaces GameManager.Instance.
    /// </summary>
    public static GameManager GameManager()
    {
        GameObject gameObject = new GameObject("GameManager");
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<AudioManager>();
        GameManager gameManager = gameObject.AddComponent<GameManager>();
        gameObject.SendMessage("Awake");
        return gameManager;
    }

    public static Settings Settings()
    {
        // Load fills the serialized fields before Start is sent, so Start finds its buttons and
        // sliders.
        Settings settings = Scene.Load<Settings>(new GameObject("Settings"));
        settings.gameObject.SendMessage("Start");
        return settings;
    }

    public static ToastMessage Toast()
    {
        GameObject gameObject = new GameObject("Toast");
        gameObject.AddComponent<CanvasGroup>();
        new GameObject("Text").AddComponent<TextMeshProUGUI>().transform.SetParent(gameObject.transform);
        ToastMessage toast = Scene.Load<ToastMessage>(gameObject);
        // Both positions are made at the origin, and moving the first to y -300 gives the slide a
        // distance to cover.
        Scene.Get<Transform[]>(toast, "positions")[0].position = new Vector3(0f, -300f, 0f);
        gameObject.SendMessage("Start");
        return toast;
    }

    /// <summary>
    /// Time advances in 0.1 s slices: 1 second gives 10 calls of DOTween.Step and 4 seconds give
    /// 40. Each tween scales a slice by Time.timeScale unless it ignores the scale.
    /// </summary>
    public static void Frames(float seconds)
    {
        for (int i = 0; i < seconds * 10f; i++)
        {
            DOTween.Step(0.1f);
        }
    }

    public static void Click(MonoBehaviour script, string button)
    {
        // onClick is invoked directly, whatever state the button is in.
        Scene.Get<Button>(script, button).onClick.Invoke();
    }

    public static T Get<T>(object script, string field)
    {
        // Only non-public instance fields are searched. An unknown name makes GetField return
        // null, and the call then throws NullReferenceException.
        return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
    }

    // Fills each serialized field with a new object, two for an array.
    private static T Load<T>(GameObject gameObject) where T : MonoBehaviour
    {
        T script = gameObject.AddComponent<T>();
        // Private fields declared in base classes are not returned for typeof(T), so only T's own
        // serialized fields are filled.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            if (field.IsDefined(typeof(SerializeField)))
            {
                field.SetValue(script, Scene.Make(field.FieldType, field.Name));
            }
        }
        return script;
    }

    private static object Make(Type type, string name)
    {
        // An array gets elements named after the field plus their index, such as langs0 and
        // langs1, each made by recursion.
        if (type.IsArray)
        {
            Array array = Array.CreateInstance(type.GetElementType(), 2);
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Scene.Make(type.GetElementType(), name + i), i);
            }
            return array;
        }
        GameObject gameObject = new GameObject(name);
        // A Button also gets an Image, so GetComponent<Image> on a button finds one, as the
        // language test needs.
        if (type == typeof(Button))
        {
            gameObject.AddComponent<Image>();
        }
        // Any other type is added as a component, so a field type that is not a Component makes
        // AddComponent's cast fail.
        return type == typeof(Sprite) ? new Sprite() : type == typeof(GameObject) ? gameObject : type == typeof(Transform) ? gameObject.transform : gameObject.AddComponent(type);
    }
}

// Plays the engine's part for the game's scripts and prints what they do.
using System;
using TigerForge;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Scene.GameManager sends Awake before returning, so the saved volumes, the language and
// GameManager.Instance are all in place before the settings panel is built.
GameManager gameManager = Scene.GameManager();
Console.WriteLine("Language " + LiteLocalization.GetLang() + ": " + LiteLocalization.Loading());
Settings settings = Scene.Settings();
// Both sliders are private fields that Scene.Load filled with fresh objects, and Scene.Get reads
// them by name through reflection.
Slider sliderMusic = Scene.Get<Slider>(settings, "sliderMusic");
Slider sliderSound = Scene.Get<Slider>(settings, "sliderSound");
settings.Show();
Console.WriteLine("Settings shown: timeScale " + Time.timeScale + ", music " + sliderMusic.value + ", sound " + sliderSound.value);
// A slider fires onValueChanged only when the clamped value differs from its current one, so
// setting the same value again passes nothing on.
sliderMusic.value = 0.5f;
sliderSound.value = 0.25f;
Console.WriteLine("Sliders moved: music source " + gameManager.GetComponent<AudioSource>().volume + ", sound " + gameManager.audioManager.soundVolume);
// GameTests expects the language button to step to the next language, save it and emit
// UPDATE_LANG.
Scene.Click(settings, "langChangeButton");
Console.WriteLine("Language button: " + LiteLocalization.GetLang() + ", " + LiteLocalization.Tutor(0));
Scene.Click(settings, "btRate");
// Closing is expected to set timeScale back to 1 and to save the volumes, because a slider moved.
// GameData.Load then reads gamedata.json afresh to show what reached disk.
Scene.Click(settings, "buttonClose");
GameData saved = GameData.Load();
Console.WriteLine("Closed: timeScale " + Time.timeScale + ", saved music " + saved.data.musicVolume + ", sound " + saved.data.soundVolume);
settings.Show();
Scene.Click(settings, "buttonRestart");
Console.WriteLine("Restart: panel shown " + settings.gameObject.activeSelf + ", timeScale " + Time.timeScale);

ToastMessage toast = Scene.Toast();
CanvasGroup canvasGroup = toast.GetComponent<CanvasGroup>();
// Each command-line argument becomes one toast, and with none a single "Hello" is shown.
foreach (string text in args.Length > 0 ? args : new string[] { "Hello" })
{
    EventManager.EmitEvent(EventManager.SHOW_TOAST, text);
    // This makes ten DOTween steps of 0.1 s. The toast's tweens move only here, since nothing else
    // in the example calls DOTween.Step.
    Scene.Frames(1f);
    string shown = canvasGroup.alpha > 0f ? "shows \"" + toast.GetComponentInChildren<TextMeshProUGUI>().text + "\"" : "nothing shown";
    Console.WriteLine("Toast \"" + text + "\" after 1 s: " + shown + " at " + toast.transform.position + ", alpha " + canvasGroup.alpha);
    // That is five seconds in all. GameTests expects a toast to be back at positions[0] (y -300)
    // with alpha 0 after 4.1 s, so each text starts from a finished toast.
    Scene.Frames(4f);
    Console.WriteLine("  after 5 s: " + toast.transform.position + ", alpha " + canvasGroup.alpha);
}

Listener listener = new Listener();
GameObject wall = new GameObject("Wall");
// SendMessage calls the relay's OnCollisionEnter2D, which is expected to pass the collision on to
// its listener.
wall.AddComponent<OnCollisionEnterListener2D>().listener = listener;
wall.SendMessage("OnCollisionEnter2D", new Collision2D());
GameObject zone = new GameObject("Zone");
zone.AddComponent<OnTriggerEnterListener2D>().listener = listener;
// The Collider2D sits on "Player", and Listener prints that name together with the relay's own
// object, "Zone".
zone.SendMessage("OnTriggerEnter2D", new GameObject("Player").AddComponent<Collider2D>());
Print.Log("Print.Log with its stack frames:", true);

public class Listener : IOnCollisionEnter2D, IOnTriggerEnter2D
{
    public void OnCollisionEnter2D(Collision2D coll)
    {
        Console.WriteLine("Collision handed on to the listener");
    }

    public void MyOnTriggerEnter2D(Collider2D other, GameObject trigger)
    {
        Console.WriteLine(other.gameObject.name + " entered the trigger " + trigger.name);
    }
}

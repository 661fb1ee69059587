/*
 * Drives the game's scripts through Scene as the engine would, and checks localization, the
 * settings panel, the toast and the collision and trigger relays. The scripts share static state
 * between tests: Time.timeScale, PlayerPrefs and its file, gamedata.json, EventManager listeners,
 * LiteLocalization and GameManager.Instance. Each test therefore builds its own GameManager and
 * panel and sets the language it needs. Output captures what a call writes to the console.
 * NewProcess clears LiteLocalization's private inited flag so that Init runs again as on a fresh
 * start.
 */
using System;
using System.IO;
using System.Reflection;
using TigerForge;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public static string Output(Action action)
    {
        // Console.Out is restored only when the action returns, so an exception leaves the capture
        // writer installed.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    private static void NewProcess(string savedLang)
    {
        typeof(LiteLocalization).GetField("inited", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        // The saved language is written before Scene.GameManager sends Awake, so Init reads it.
        PlayerPrefs.SetString(LiteLocalization.LANG_KEY, savedLang);
        Scene.GameManager();
    }

    private static Settings ShowSettings(float musicVolume)
    {
        // Only the AudioManager field is set, after Awake has already read PlayerPrefs. Show is
        // expected to put the music slider at this value, while nothing of it reaches disk.
        Scene.GameManager().audioManager.musicVolume = musicVolume;
        Settings settings = Scene.Settings();
        settings.Show();
        return settings;
    }

    [Fact]
    public void StartRestoresTheSavedLanguage()
    {
        LiteLocalization.SetLang(LiteLocalization.Lang.RU);
        // An empty saved value is expected to keep the language set just before, RU.
        GameTests.NewProcess("");
        Assert.Equal(LiteLocalization.Lang.RU, LiteLocalization.GetLang());
        GameTests.NewProcess("en");
        Assert.Equal(LiteLocalization.Lang.EN, LiteLocalization.GetLang());
    }

    [Fact]
    public void SetLangFallsBackToEnglish()
    {
        LiteLocalization.SetLang("tr");
        Assert.Equal(LiteLocalization.Lang.TR, LiteLocalization.GetLang());
        // An unknown code is expected to give EN.
        LiteLocalization.SetLang("de");
        Assert.Equal(LiteLocalization.Lang.EN, LiteLocalization.GetLang());
    }

    [Fact]
    public void TextsFollowTheLanguage()
    {
        LiteLocalization.SetLang(LiteLocalization.Lang.TR);
        Assert.Equal("Yükleniyor...", LiteLocalization.Loading());
        LiteLocalization.SetLang(LiteLocalization.Lang.RU);
        Assert.Equal(LiteLocalization.Tutor1(), LiteLocalization.Tutor(0));
        // An index past the tutorial texts is expected to give an empty string.
        Assert.Equal("", LiteLocalization.Tutor(6));
    }

    [Fact]
    public void SaveLangWritesTheLanguageToDisk()
    {
        // Deleting the file does not clear the values already in memory. Save writes every key
        // held, so the line is checked with Contains.
        File.Delete("PlayerPrefs.txt");
        LiteLocalization.SetLang(LiteLocalization.Lang.EN);
        LiteLocalization.SaveLang();
        Assert.Contains("saved_lang\ten", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void SettingsPausesAndSavesMovedVolumesOnClose()
    {
        Settings settings = GameTests.ShowSettings(1f);
        GameObject blockUI = Scene.Get<GameObject>(settings, "blockUI");
        Assert.True(Time.timeScale == 0f && blockUI.activeSelf);
        Slider sliderMusic = Scene.Get<Slider>(settings, "sliderMusic");
        Assert.Equal(1f, sliderMusic.value);
        sliderMusic.value = 0.3f;
        Scene.Click(settings, "buttonClose");
        Assert.True(Time.timeScale == 1f && !blockUI.activeSelf);
        GameManager next = Scene.GameManager();
        // Trace: the slider moves from 1 to 0.3 and Close saves it. The new GameManager's Awake
        // then reads 0.3 from PlayerPrefs, and GameData.Load reads it from gamedata.json.
        Assert.Equal(0.3f, next.audioManager.musicVolume);
        Assert.Equal(0.3f, next.gameData.data.musicVolume);
    }

    [Fact]
    public void SettingsSavesNothingWhenNoSliderMoved()
    {
        Scene.Click(GameTests.ShowSettings(0.9f), "buttonClose");
        // The 0.9 lived only in the AudioManager field. With no slider moved nothing is saved, so
        // the next Awake reads the earlier saved value.
        Assert.NotEqual(0.9f, Scene.GameManager().audioManager.musicVolume);
    }

    [Fact]
    public void SlidersSetTheVolumes()
    {
        Settings settings = GameTests.ShowSettings(1f);
        Scene.Get<Slider>(settings, "sliderMusic").value = 0.4f;
        Scene.Get<Slider>(settings, "sliderSound").value = 0.6f;
        // There is no Close here, because the volumes are expected to be in place as soon as the
        // sliders move.
        settings.Hide();
        Assert.Equal(0.4f, GameManager.Instance.GetComponent<AudioSource>().volume);
        Assert.Equal(0.4f, GameManager.Instance.gameData.data.musicVolume);
        Assert.Equal(0.6f, GameManager.Instance.audioManager.soundVolume);
        Assert.Equal(0.6f, GameManager.Instance.gameData.data.soundVolume);
    }

    [Fact]
    public void LanguageButtonSwitchesSavesAndTellsTheUI()
    {
        // Starting from RU, the flag shows langs[0], and one click is expected to reach EN with
        // langs[1].
        LiteLocalization.SetLang(LiteLocalization.Lang.RU);
        Settings settings = GameTests.ShowSettings(1f);
        Image flag = Scene.Get<Button>(settings, "langChangeButton").GetComponent<Image>();
        Sprite[] langs = Scene.Get<Sprite[]>(settings, "langs");
        Assert.Same(langs[0], flag.sprite);
        int updates = 0;
        // This listener is never removed, so it stays registered for the tests that follow.
        EventManager.StartListening(EventManager.UPDATE_LANG, delegate { updates++; }, "");
        Scene.Click(settings, "langChangeButton");
        settings.Hide();
        Assert.Same(langs[1], flag.sprite);
        Assert.Equal(LiteLocalization.Lang.EN, LiteLocalization.GetLang());
        Assert.Equal("en", PlayerPrefs.GetString(LiteLocalization.LANG_KEY, ""));
        Assert.Equal(1, updates);
    }

    [Fact]
    public void RateButtonOpensTheStorePage()
    {
        Settings settings = GameTests.ShowSettings(1f);
        // OpenURL in the stubbed engine prints its argument, so the captured output shows which
        // page was opened.
        Assert.Contains("OpenURL https://play.google.com/", GameTests.Output(delegate { Scene.Click(settings, "btRate"); }));
        settings.Hide();
    }

    [Fact]
    public void RestartButtonHidesThePanel()
    {
        Settings settings = GameTests.ShowSettings(1f);
        Scene.Click(settings, "buttonRestart");
        Assert.True(Time.timeScale == 1f && !settings.gameObject.activeSelf);
    }

    [Fact]
    public void ToastSlidesInHoldsAndFadesOut()
    {
        ToastMessage toast = Scene.Toast();
        Transform[] positions = Scene.Get<Transform[]>(toast, "positions");
        EventManager.EmitEvent(EventManager.SHOW_TOAST, "Hello");
        // At 3.5 s the toast is expected to hold at positions[1], the origin. By 4.1 s it should
        // be back at positions[0] (y -300) and faded to alpha 0.
        Scene.Frames(3.5f);
        Assert.Equal("Hello", toast.GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.Equal(positions[1].position, toast.transform.position);
        Scene.Frames(0.6f);
        Assert.Equal(positions[0].position, toast.transform.position);
        Assert.Equal(0f, toast.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void SecondToastFollowsTheFirst()
    {
        ToastMessage toast = Scene.Toast();
        TextMeshProUGUI text = toast.GetComponentInChildren<TextMeshProUGUI>();
        EventManager.EmitEvent(EventManager.SHOW_TOAST, "first");
        Scene.Frames(1f);
        // The second text arrives 1 s into the first toast. At 1.3 s the first is still shown, and
        // by 2.5 s the second is up at full alpha, so texts wait their turn.
        EventManager.EmitEvent(EventManager.SHOW_TOAST, "second");
        Scene.Frames(0.3f);
        Assert.Equal("first", text.text);
        Scene.Frames(1.2f);
        Assert.Equal("second", text.text);
        Assert.Equal(1f, toast.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ToastShowsNothingForEmptyTextOrAfterDestroy()
    {
        ToastMessage toast = Scene.Toast();
        // An empty text and an event sent after Destroy are both expected to leave the text at its
        // initial null.
        EventManager.EmitEvent(EventManager.SHOW_TOAST, "");
        UnityEngine.Object.Destroy(toast.gameObject);
        EventManager.EmitEvent(EventManager.SHOW_TOAST, "Hello");
        Assert.Null(toast.GetComponentInChildren<TextMeshProUGUI>().text);
    }

    [Fact]
    public void CollisionRelayHandsOnToItsListenerOnly()
    {
        OnCollisionEnterListener2D relay = new GameObject("Wall").AddComponent<OnCollisionEnterListener2D>();
        // This is sent before any listener is set, and it must not throw.
        relay.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
        relay.listener = new Listener();
        Assert.Contains("Collision", GameTests.Output(delegate { relay.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D()); }));
    }

    [Fact]
    public void TriggerRelayHandsOnItsOwnObject()
    {
        OnTriggerEnterListener2D relay = new GameObject("Zone").AddComponent<OnTriggerEnterListener2D>();
        // The trigger handed on is the relay's own object, so the message names Zone.
        relay.listener = new Listener();
        Collider2D player = new GameObject("Player").AddComponent<Collider2D>();
        Assert.Contains("Player entered the trigger Zone", GameTests.Output(delegate { relay.gameObject.SendMessage("OnTriggerEnter2D", player); }));
    }
}

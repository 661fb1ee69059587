/*
 * Runs the pause-and-options panel. Showing it freezes time and wires the music and sound sliders
 * to the audio manager and the saved game data. Hiding it restores time and saves only if a slider
 * moved. The restart, language and rate handlers are attached once on the first Show, while the
 * close handler is attached in Start. The language button cycles through the langs sprites, saves
 * the matching language right away and broadcasts UI refresh events.
 */
using TigerForge;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    [SerializeField]
    private GameObject blockUI;
    [SerializeField]
    private Button buttonRestart;
    [SerializeField]
    private Button buttonClose;
    [SerializeField]
    private Slider sliderMusic;
    [SerializeField]
    private Text labelMusic;
    [SerializeField]
    private Slider sliderSound;
    [SerializeField]
    private Text labelSound;
    [Header("Title")]
    [SerializeField]
    private Text title;
    [Header("Lang")]
    [SerializeField]
    private Sprite[] langs;
    [SerializeField]
    private Button langChangeButton;
    [Header("Rate")]
    [SerializeField]
    private Button btRate;
    /// <summary>
    /// Index into langs: 0 stands for Russian and 1 for English, as in InitLanguage and
    /// OnLangChange.
    /// </summary>
    private int langIndex;
    /// <summary>
    /// Either slider listener sets this and Show clears it, and Hide saves only while it is true.
    /// </summary>
    private bool dirty;
    /// <summary>
    /// Guards Init so that repeated Show calls don't attach the same button listeners again.
    /// </summary>
    private bool inited;

    private void InitSliders()
    {
        this.sliderMusic.minValue = 0f;
        this.sliderMusic.maxValue = 1f;
        this.sliderMusic.value = GameManager.Instance.audioManager.musicVolume;
        this.sliderSound.minValue = 0f;
        this.sliderSound.maxValue = 1f;
        this.sliderSound.value = GameManager.Instance.audioManager.soundVolume;
        // Listeners are removed before adding, so repeated Show calls leave exactly one listener
        // per slider.
        this.sliderMusic.onValueChanged.RemoveAllListeners();
        this.sliderMusic.onValueChanged.AddListener(delegate (float value)
        {
            GameManager.Instance.audioManager.ChangeMusicVolume(value);
            GameManager.Instance.gameData.data.musicVolume = value;
            dirty = true;
        });
        this.sliderSound.onValueChanged.RemoveAllListeners();
        this.sliderSound.onValueChanged.AddListener(delegate (float value)
        {
            GameManager.Instance.audioManager.soundVolume = value;
            GameManager.Instance.gameData.data.soundVolume = value;
            dirty = true;
        });
        this.UpdateLabels();
    }

    private void UpdateLabels()
    {
    }

    private void InitLanguage()
    {
        Image image = this.langChangeButton.GetComponent<Image>();
        // Any language other than RU, including TR, shows the English sprite at index 1.
        if (LiteLocalization.GetLang().Equals(LiteLocalization.Lang.RU))
        {
            this.langIndex = 0;
        }
        else
        {
            this.langIndex = 1;
        }
        image.sprite = this.langs[this.langIndex];
    }

    private void Start()
    {
        this.buttonClose.onClick.AddListener(new UnityAction(this.Hide));
    }

    private void Init()
    {
        if (this.inited)
        {
            return;
        }
        this.inited = true;
        this.buttonRestart.onClick.AddListener(new UnityAction(this.ConfirmRestart));
        this.langChangeButton.onClick.AddListener(new UnityAction(this.OnLangChange));
        this.btRate.onClick.AddListener(new UnityAction(this.RateGame));
        this.InitLanguage();
    }

    private void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

    private void ConfirmRestart()
    {
        this.Hide();
    }

    private void OnLangChange()
    {
        Image image = this.langChangeButton.GetComponent<Image>();
        this.langIndex++;
        // Wraps around, so with two sprites the index alternates 0, 1, 0.
        if (this.langIndex >= this.langs.Length)
        {
            this.langIndex = 0;
        }
        image.sprite = this.langs[this.langIndex];
        // Only index 1 selects English, so with more than two sprites every other index selects
        // Russian.
        if (this.langIndex == 1)
        {
            LiteLocalization.SetLang(LiteLocalization.Lang.EN);
        }
        else
        {
            LiteLocalization.SetLang(LiteLocalization.Lang.RU);
        }
        // Persists right away, independent of dirty and of Hide.
        LiteLocalization.SaveLang();
        this.UpdateLabels();
        // These events let existing labels read the localized getters again, since the language
        // change is not pushed to them otherwise.
        EventManager.EmitEvent(EventManager.UPDATE_HIGHSCORE_TEXT_UI);
        EventManager.EmitEvent(EventManager.UPDATE_SCORE_TEXT_UI);
        EventManager.EmitEvent(EventManager.UPDATE_UI);
        EventManager.EmitEvent(EventManager.UPDATE_MONEY_TEXT_UI);
        EventManager.EmitEvent(EventManager.UPDATE_LANG);
    }

    public void Show()
    {
        this.Init();
        this.InitSliders();
        // A time scale of 0 pauses time-scaled updates and physics while the panel is open.
        Time.timeScale = 0f;
        // Cleared after InitSliders, because assigning slider values there can fire listeners left
        // from a previous Show and set dirty.
        this.dirty = false;
        this.blockUI.SetActive(true);
        base.gameObject.SetActive(true);
    }

    public void Hide()
    {
        // Sets the time scale back to 1, not to whatever value it had before Show.
        Time.timeScale = 1f;
        this.blockUI.SetActive(false);
        base.gameObject.SetActive(false);
        if (this.dirty)
        {
            GameManager.Instance.audioManager.SaveVolumeOptions();
            GameManager.Instance.gameData.Save(false);
        }
    }
}

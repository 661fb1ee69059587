/*
 * Keeps one process-wide UI language in a static field and returns hard-coded strings for it. Init
 * restores a saved choice from PlayerPrefs once. SetLang(string) maps short codes or Unity
 * SystemLanguage names onto the Lang enum, and SaveLang writes the current enum back as a short
 * code. The text getters read the field on every call, so callers must query them again after a
 * change to get the new text. Until something sets it, the field holds RU, the enum's zero value.
 */
using System;
using UnityEngine;

public class LiteLocalization
{
    /// <summary>
    /// PlayerPrefs key for the stored code, which SaveLang writes as "en", "tr" or "ru".
    /// </summary>
    public const string LANG_KEY = "saved_lang";
    private static LiteLocalization.Lang lang;
    /// <summary>
    /// Guards Init so that only the first call reads PlayerPrefs.
    /// </summary>
    private static bool inited;

    public static void Init()
    {
        if (LiteLocalization.inited)
        {
            return;
        }
        LiteLocalization.inited = true;
        // An empty default means nothing was saved, so the language stays as it was, which is RU
        // in a fresh process.
        string savedLang = PlayerPrefs.GetString(LiteLocalization.LANG_KEY, "");
        Debug.Log("LiteLocalization. savedLang=" + savedLang);
        if (savedLang.Length > 0)
        {
            LiteLocalization.SetLang(savedLang);
        }
    }

    public static void SaveLang()
    {
        // Maps the current enum to the stored code, and any value other than EN or TR is saved as
        // "ru".
        string value = "en";
        if (LiteLocalization.lang == LiteLocalization.Lang.EN)
        {
            LiteLocalization.SetLang(LiteLocalization.Lang.EN);
            value = "en";
        }
        else if (LiteLocalization.lang == LiteLocalization.Lang.TR)
        {
            value = "tr";
        }
        else
        {
            LiteLocalization.SetLang(LiteLocalization.Lang.RU);
            value = "ru";
        }
        PlayerPrefs.SetString(LiteLocalization.LANG_KEY, value);
        // Writes the preference to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public static void SetLang(LiteLocalization.Lang needLang)
    {
        LiteLocalization.lang = needLang;
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "ru", "Russian", "Ukrainian" and "Belarusian" give RU,
    /// and "tr" and "Turkish" give TR. Anything else, such as "en", "English" or "RU", falls
    /// through to EN.
    /// </summary>
    public static void SetLang(string needLang)
    {
        if (needLang.Equals("ru") || needLang.Equals(SystemLanguage.Russian.ToString()) || needLang.Equals(SystemLanguage.Ukrainian.ToString()) || needLang.Equals(SystemLanguage.Belarusian.ToString()))
        {
            Debug.Log("-->(SET RU)");
            LiteLocalization.SetLang(LiteLocalization.Lang.RU);
            return;
        }
        if (needLang.Equals("tr") || needLang.Equals(SystemLanguage.Turkish.ToString()))
        {
            Debug.Log("-->(SET TR)");
            LiteLocalization.SetLang(LiteLocalization.Lang.TR);
            return;
        }
        Debug.Log("-->(SET EN)");
        LiteLocalization.SetLang(LiteLocalization.Lang.EN);
    }

    public static LiteLocalization.Lang GetLang()
    {
        return LiteLocalization.lang;
    }

    /// <summary>
    /// This is the only getter with a Turkish variant, and the Tutor getters return English text
    /// when the language is TR.
    /// </summary>
    public static string Loading()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Загрузка...";
        }
        if (LiteLocalization.lang == LiteLocalization.Lang.TR)
        {
            return "Yükleniyor...";
        }
        return "Loading...";
    }

    public static string Tutor1()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "A / D — наклоняй мир!";
        }
        return "A / D — rotate world!";
    }

    public static string Tutor2()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Пробел — прыжок!";
        }
        return "Press Space to jump!";
    }

    public static string Tutor3()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Прыгни сверху на Печеньку!";
        }
        return "Jump!";
    }

    public static string Tutor4()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Нажми E, чтобы стать крошкой!";
        }
        return "Press E!";
    }

    public static string Tutor5()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Пролезь в щель! У тебя есть 30 секунд!";
        }
        return "Go throw";
    }

    public static string Tutor6()
    {
        if (LiteLocalization.lang == LiteLocalization.Lang.RU)
        {
            return "Нажми E, чтобы вернуть размер!";
        }
        return "Press E!";
    }

    /// <summary>
    /// Maps a zero-based step index to Tutor1 through Tutor6, so 2 gives Tutor3, and any index
    /// outside 0..5 gives an empty string.
    /// </summary>
    public static string Tutor(int index)
    {
        switch (index)
        {
            case 0: return Tutor1();
            case 1: return Tutor2();
            case 2: return Tutor3();
            case 3: return Tutor4();
            case 4: return Tutor5();
            case 5: return Tutor6();
            default: return "";
        }
    }

    /// <summary>
    /// The Jam10 getters always return Russian text, whatever language is selected.
    /// </summary>
    public static string Jam10Tutor1()
    {
        return "Тема джема 'Враг это ты', так что загрузи свое фото.";
    }

    public static string Jam10Tutor2()
    {
        return "Обрежь фото: перемещай угловые маркеры, затем жми 'Вырезать'";
    }

    public static string Jam10Tutor3()
    {
        return "Теперь жми 'Играть'!";
    }

    public static string Jam10TutorGame1()
    {
        return "Зажми и тяни, чтобы целиться. Отпусти, чтобы выстрелить.";
    }

    /// <summary>
    /// RU is the zero value, so it is the language in effect before anything is set.
    /// </summary>
    public enum Lang
    {
        RU,
        EN,
        TR
    }
}

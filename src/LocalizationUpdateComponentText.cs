using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentText : MonoBehaviour, IGameManager
{
    private string _language = LocalizationText.GetLanguage();
    //тексты под этим объектом и их ключи
    private Dictionary<Text, string> _keys = new Dictionary<Text, string>();
    //для интерфейса IGameManager
    public ManagerStatus status { get; private set; }
    //запуск интерфейса IGameManager
    public void Startup()
    {
        Debug.Log("Localization update text manager starting...");
        status = ManagerStatus.Started;
    }

    // Use this for initialization
    void Awake()
    {
        // Runs in Awake so the language is set before any Start runs, including this object's
        // SetAllText.
        LanguageDetected();
    }

    //Определяем язык на телефоне
    void LanguageDetected()
    {
        string _langSave, _country;
        //если язык уже был определён то получаем язык
        if (PlayerPrefs.HasKey("Language"))
        {
            _langSave = PlayerPrefs.GetString("Language");
            _country = PlayerPrefs.GetString("Country");
            Debug.Log("LanguageDetected. _langSave=" + _langSave + " _country=" + _country);
        }
        else //если язык ещё не был определён то определяем язык телефона
        {
            Debug.Log("System language = " + Application.systemLanguage);
            try
            {
                //если русский то завершаем определение
                if (Application.systemLanguage == SystemLanguage.Russian)
                {
                    _langSave = "RU";
                    _country = "RU";
                    PlayerPrefs.SetString("Language", _langSave);
                    PlayerPrefs.SetString("Country", _country);
                }
                else//если не русский
                {
                    _langSave = "EN";
                    _country = "US";
                    PlayerPrefs.SetString("Language", _langSave);
                    PlayerPrefs.SetString("Country", _country);
                }
            }
            catch
            {
                // If detection throws, EN/UK is stored instead.
                _langSave = "EN";
                _country = "UK";
                PlayerPrefs.SetString("Language", _langSave);
                PlayerPrefs.SetString("Country", _country);
            }
        }
        // Applied on both paths, whether read from prefs or just detected.
        LocalizationText.SetLanguage(_langSave);
        LocalizationText.SetCountry(_country);
    }

    //при определении страны
    void CountryDetected()
    {

    }

    // Use this for initialization
    void Start()
    {
        SetAllObjects();
        SetAllText();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Выполнить обновление текста
    public void UpdateLocalizationText()
    {
        SetAllObjects();
        SetAllText();
    }
    //Получить все объекты у дочерних
    void SetAllObjects()
    {
        // Each text keeps as its key the text it had when first gathered.
        foreach (Text _text in GetComponentsInChildren<Text>())
        {
            if (!_keys.ContainsKey(_text))
            {
                _keys.Add(_text, _text.text);
            }
        }
    }

    //установить все тексты
    void SetAllText()
    {
        foreach (KeyValuePair<Text, string> _pair in _keys)
        {
            _pair.Key.text = LocalizationText.GetText(_pair.Value);
        }
    }
}

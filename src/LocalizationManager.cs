/*
 * Picks a language code from the system language and, in Awake, loads the localization XML file
 * named in the Inspector, passing the parsed document to LocalizationText. Startup only logs and
 * marks the manager started, because loading has already happened in Awake.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

public class LocalizationManager : MonoBehaviour, IGameManager {
    [SerializeField] private string _LocalizationMenuFileName; //Имя файла локализации

    private bool isLoaded;
    private string grouping;

    public ManagerStatus status { get; private set; }
    public string LanguageCode { get; private set; }

    public void Startup()
    {
        Debug.Log("Localization manager starting...");

        status = ManagerStatus.Started;
    }

    void Awake()
    {
        // определие языка системы
        LanguageDetected();

        // Загрузка файла локализации
        LoadLocalizationMenuXml(_LocalizationMenuFileName);
    }

    void LanguageDetected()
    {
        // Russian gives "ru"; every other system language gives "en".
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            LanguageCode = "ru";
        }
        else {
            LanguageCode = "en";
        }
        Debug.Log("System language = " + Application.systemLanguage);
    }

    public void LoadLocalizationMenuXml(string _file)
    {
        XmlDocument doc = new XmlDocument();
        // A null resolver stops the parser from fetching external DTDs or entities.
        doc.XmlResolver = null;

        // The path is relative to the working directory. A missing file is logged and
        // LocalizationText is never given a document.
        if (!File.Exists("Resources" + "/" + _file))
        {
            Debug.Log("Menu localization file: " + _file + " is not find in directory");
            return;
        }
        doc.LoadXml(File.ReadAllText("Resources" + "/" + _file));
        LocalizationText.SetLocalization(doc);
    }
}

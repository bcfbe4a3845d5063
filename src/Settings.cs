/*
 * Drives the settings panel. Opening it syncs the language dropdown from the PlayerPrefs keys
 * "Language" and "Country", applies localized labels, shows the panel and loads the volume slider
 * from "SoundFxVolume". Dropdown indexes 0, 1 and 2 stand for EN/US, EN/UK and RU/RU.
 * CheckLanguage maps the stored prefs to an index, and SelectLanguage maps an index back to
 * LocalizationText and PlayerPrefs. After a change, this panel, the statistics view and the main
 * view are relocalized.
 */
using UnityEngine;

using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	[SerializeField]
	private Text _textBundleVersion;
	[SerializeField]
	private Text _textHeaderSettings;
	[SerializeField]
	private GameObject _goSettings;

	[SerializeField]
	private Text _textHeaderLanguage;
	[SerializeField]
	private Dropdown _dropdownSelectLanguage;

	[SerializeField]
	private Text _textHeaderNoAds;

	[SerializeField]
	private Text _TextSoundVolume;
	[SerializeField]
	private Slider _SliderSoundVolume;



	// Start is called before the first frame update
	void Start()
	{
		// The version label is a fixed string and is not read from the application's build
		// settings.
		_textBundleVersion.text = "Bundle Version: 64_mono";
	}

	// Update is called once per frame
	void Update()
	{
		
	}
	public void OpenSettings()
	{
		CheckLanguage();
		Localization();
		_goSettings.SetActive(true);
		
		// PlayerPrefs.GetFloat returns 0 when the key was never saved, so the slider starts at
		// zero in that case.
		_SliderSoundVolume.value = PlayerPrefs.GetFloat("SoundFxVolume");
		
	}
	public void CloseSettings()
	{
		_goSettings.SetActive(false);
	}
	private void Localization()
	{
		_textHeaderSettings.text = LocalizationText.GetText("Settings");
		_textHeaderLanguage.text = LocalizationText.GetText("Language");
		_textHeaderNoAds.text = LocalizationText.GetText("AdsDisable");
		_TextSoundVolume.text = LocalizationText.GetText("SoundVolume");
	}
	public void QuitGame()
	{
		AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();
		Application.Quit();
	}
	/// <summary>
	/// This only updates the dropdown display and never calls LocalizationText. The one exception
	/// is the fallback branch, which also writes default prefs.
	/// </summary>
	public void CheckLanguage()
	{
		string sCountry = PlayerPrefs.GetString("Country");
		string sLanguage = PlayerPrefs.GetString("Language");
		if(sLanguage == "EN")
		{
			_dropdownSelectLanguage.value = 1;
			_dropdownSelectLanguage.captionText.text = "English";
			// Language EN with country US selects index 0. Any other country under EN, including
			// UK, selects index 1.
			if (sCountry == "US")
			{
				_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[0].image;
				_dropdownSelectLanguage.value = 0;
			}
			else
			{
				_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[1].image;
				_dropdownSelectLanguage.value = 1;
			}
		}
		else if (sCountry == "RU")
		{
			_dropdownSelectLanguage.value = 2;
			_dropdownSelectLanguage.captionText.text = "Русский";
			
			_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[2].image;

		}
		else {
			_dropdownSelectLanguage.value = 0; 
			PlayerPrefs.SetString("Language", "EN");
			PlayerPrefs.SetString("Country", "US");
			_dropdownSelectLanguage.captionText.text = "English";

			_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[0].image;
		}
	}
	/// <summary>
	/// Each branch sets LocalizationText and PlayerPrefs together, so the next CheckLanguage
	/// reproduces the same index. An index outside 0 to 2 changes nothing but still relocalizes.
	/// </summary>
	public void SelectLanguage()
	{
		if (_dropdownSelectLanguage.value == 0)
		{
			LocalizationText.SetLanguage("EN");
			LocalizationText.SetCountry("US");
			PlayerPrefs.SetString("Language", "EN");
			PlayerPrefs.SetString("Country", "US");
			_dropdownSelectLanguage.captionText.text = "English";
			
			_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[0].image;
		}
		else if (_dropdownSelectLanguage.value == 1)
		{
			LocalizationText.SetLanguage("EN");
			LocalizationText.SetCountry("UK");
			PlayerPrefs.SetString("Language", "EN");
			PlayerPrefs.SetString("Country", "UK");
			_dropdownSelectLanguage.captionText.text = "English";

			_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[1].image;
		}
		else if (_dropdownSelectLanguage.value == 2)
		{
			LocalizationText.SetLanguage("RU");
			LocalizationText.SetCountry("RU");
			PlayerPrefs.SetString("Language", "RU");
			PlayerPrefs.SetString("Country", "RU");
			_dropdownSelectLanguage.captionText.text = "Русский";

			_dropdownSelectLanguage.captionImage.sprite = _dropdownSelectLanguage.options[2].image;
		}

		// The labels are refreshed after the language is switched, so GetText returns the new
		// language's strings for every view.
		Localization();
		Main._Statistics.Localization();
		Main._main.Localization();
	}
}

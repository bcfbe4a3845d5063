using System.Collections.Generic;
using System.Linq;
using System.Xml;

/// <summary>
/// Texts of the interface in the current language ("EN" or "RU"), from the XML that
/// LocalizationManager loads. A key with no text comes back as itself.
/// </summary>
public static class LocalizationText
{
	private static string _language = "EN";
	private static string _country = "US";

	// ключ -> элемент с текстами на всех языках
	private static Dictionary<string, XmlElement> _texts = new Dictionary<string, XmlElement>();

	public static void SetLocalization(XmlDocument _doc)
	{
		_texts = new Dictionary<string, XmlElement>();
		foreach (XmlElement _element in _doc.DocumentElement.ChildNodes.OfType<XmlElement>())
		{
			_texts[_element.GetAttribute("key")] = _element;
		}
	}

	public static string GetText(string _key)
	{
		XmlElement _element;
		if (_texts.TryGetValue(_key, out _element) && _element.HasAttribute(_language))
		{
			return _element.GetAttribute(_language);
		}
		return _key;
	}

	public static string GetLanguage()
	{
		return _language;
	}

	public static void SetLanguage(string _value)
	{
		_language = _value;
	}

	public static string GetCountry()
	{
		return _country;
	}

	public static void SetCountry(string _value)
	{
		_country = _value;
	}
}

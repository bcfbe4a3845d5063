/*
 * Loads the shipped localization file through a new LocalizationManager component, then checks an
 * English lookup, a Russian lookup and an unknown key that comes back unchanged.
 */
using UnityEngine;
using Xunit;

public class LocalizationTests : DataFolder
{
    [Fact]
    public void ShippedFileAnswersBothLanguagesAndMissingKeyAsItself()
    {
        new GameObject("Localization").AddComponent<LocalizationManager>().LoadLocalizationMenuXml("Localization.xml");

        LocalizationText.SetLanguage("EN");
        Assert.Equal("Income", LocalizationText.GetText("Income"));
        LocalizationText.SetLanguage("RU");
        Assert.Equal("Доходы", LocalizationText.GetText("Income"));
        Assert.Equal("Salary 2", LocalizationText.GetText("Salary 2"));
        // The language is static, so it is set back to English for any test that runs after this
        // one.
        LocalizationText.SetLanguage("EN");
    }
}

using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : SceneTest
{
    [Fact]
    public void J1_StartShowsTheCurrentMonthEmptyInEnglishAndSavesIt()
    {
        string month = DateTime.Now.ToString("MM.yyyy");

        Assert.Equal(month, Show("Main._TextMonthData"));
        Assert.Equal("0.00", Show("Main._TextIncomeSummDownMenu"));
        Assert.Equal("0.00", Show("Main._TextCostsSummDownMenu"));
        Assert.Equal("0.00", Show("Main._TextProfitSummDownMenu"));
        Assert.Equal("Income", Show("Main._TextHeaderIncome"));
        Assert.True(File.Exists(Path.Combine(DataPath, "Saved", month + ".bud")));
        Assert.Contains("Admob: showBannerRelative defaultBanner at top", Log);
    }
}

public class MendedJobTests : SceneTest
{
    [Fact]
    public void J6_CalculatorAddsSubtractsKeepsInvoicesAndRepeatsHeldMinutes()
    {
        Run("call AddCalculator[1].SetActive true",
            "type AddCalculator[1]._DropdownTypeAddSumm 4", "call AddCalculator[1].SelectDropdown",
            "type AddCalculator[1]._ToggleInvoiceON true", "call AddCalculator[1].CheckedToggleInvoiceON",
            "type AddCalculator[1]._InputFieldNameInvoice flat",
            "type AddCalculator[1]._InputFieldAddSumm 5", "call AddCalculator[1].AddSumm",
            "type AddCalculator[1]._InputFieldAddSumm 2", "call AddCalculator[1].SubtractSumm");

        Assert.Equal("3.00", Show("AddCalculator[1]._TextSumm"));
        Assert.Equal(" +5 -2", Show("AddCalculator[1]._TextAddSummOld"));
        DateTime shown = DateTime.ParseExact(Show("AddCalculator[1]._TextInvoiceDate") + " " + Show("AddCalculator[1]._TextInvoiceTime"), "MM/dd/yyyy HH:mm", null);
        var invoices = Main._clAmountData._CostsHousingInvoice;
        Assert.Equal(new[] { 5.0, -2.0 }, invoices.Select(i => i._amount));
        Assert.All(invoices, i => Assert.Equal((1, 4, shown, "flat"), (i._iNumTransferTypeAmount, i._iNumType, i._date, i._name)));

        // For the US the day button steps months and the month button steps days.
        Run("call AddCalculator[1].ButtonAddDay", "call AddCalculator[1].ButtonAddMonth true");
        Assert.Equal(shown.Date.AddMonths(1).AddDays(-1).ToString("MM/dd/yyyy"), Show("AddCalculator[1]._TextInvoiceDate"));

        Run("call AddCalculator[1].ButtonAddMinutes", "wait 1");
        TimeSpan held = TimeSpan.Parse(Show("AddCalculator[1]._TextInvoiceTime"));
        Run("call AddCalculator[1].ButtonUpAddMinutes", "wait 1");
        Assert.Equal(held, TimeSpan.Parse(Show("AddCalculator[1]._TextInvoiceTime")));
        Assert.True((held - shown.TimeOfDay + TimeSpan.FromDays(1)).TotalMinutes % 1440 >= 2);
    }

    [Fact]
    public void J9_NextMonthMarksAreSavedAndFollowTheLoadedMonth()
    {
        Run("call Main.ClickIncomeNextMonth 1", "call Main.ClickCostsHousingNextMonth 2");
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.True(SaveLoadFile.GetAmountData(DateTime.Now)._AmountCostsHousingNextMonth[2]);

        Run("call Main.NextMonth", "call Main.ClickCreateNextMonth");
        Assert.Equal("[_spriteIncomeNextMonthNo]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.Equal("[_spriteIncomeNextMonthNo]", Show("Main._buttonCostsHousingNextMonth[2]"));

        Run("call Main.BackMonth");
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonCostsHousingNextMonth[2]"));
    }

    [Fact]
    public void J14_BudgetRezultListsEachEntryAndWarnsOnLoss()
    {
        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "type Main._inputIncomeRent 250", "call Main.SetIncomeFromEditInputFieldIncomeRent",
            "type Main._inputCostsHousing[4] 2000", "call Main.SetCostsFromEditInputFieldCostsHousing 4",
            "call BudgetRezult.SetActive true");

        string report = Show("BudgetRezult._TextRezult");
        Assert.StartsWith("Income: 1,250.00\n.Salary: 1,000.00\n.Rent: 250.00\nTotal costs: 2,000.00\nHousing: 2,000.00(100%)\n.Rent: 2,000.00\nFood: 0.00", report);
        Assert.EndsWith("\nAttention! Costs exceed income.", report);
    }

    [Fact]
    public void J16_SplitReceiptLandsWholeInTheReceiptsMonth()
    {
        Run("call QRcodeRezult.SetActive true",
            "call QRcodeRezult.SetStringQRcodeRezult t=20181222T1612&s=1376.00&fn=1",
            "call QRcodeRezult.AddPanelCosts",
            "type AddPanelCostsQRcodeRezult[1]._DropdownSelectTypeAddSumm 1",
            "call AddPanelCostsQRcodeRezult[1].SelectDropdownTypeAddSumm",
            "type AddPanelCostsQRcodeRezult[1]._DropdownSelectCosts 1",
            "type AddPanelCostsQRcodeRezult[1]._InputFieldAddSumm 1000",
            "call AddPanelCostsQRcodeRezult[1].EditAmount");
        Assert.Equal("376.00", Show("QRcodeRezult._TextAmountCostsOther"));

        Run("call QRcodeRezult.AcceptRezult");

        Assert.Equal("12.2018", Show("Main._TextMonthData"));
        SaveLoadFile.clAmountData december = SaveLoadFile.GetAmountData(new DateTime(2018, 12, 1));
        Assert.Equal(376, december._AmountCostsOther);
        Assert.Equal(1000, december._AmountCostsNutrition[1]);
        Assert.Equal(new DateTime(2018, 12, 22, 16, 12, 0), december._CostsNutritionInvoice.Single()._date);
        Assert.Equal(0, SaveLoadFile.GetAmountData(DateTime.Now)._AmountCostsOther);
        Assert.Equal("hidden", Show("Main._goQRcodeRezult"));
    }

    [Fact]
    public void J25_EveryKeyHasBothLanguagesAndTextsUnderTheComponentFollowTheLanguage()
    {
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "src", "Resources"))) root = Path.GetDirectoryName(root);
        var texts = XDocument.Load(Path.Combine(root, "src", "Resources", "Localization.xml")).Root.Elements()
            .Where(e => e.Attribute("EN")?.Value.Length > 0 && e.Attribute("RU")?.Value.Length > 0)
            .Select(e => e.Attribute("key").Value).ToHashSet();
        var asked = Directory.GetFiles(Path.Combine(root, "src"), "*.cs", SearchOption.AllDirectories)
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetText\\(\"([^\"]+)\"\\)").Select(m => m.Groups[1].Value))
            .Concat(Enumerable.Range(1, 7).Select(classProcedures.GetNameTypeTransfer));
        Assert.DoesNotContain(asked, key => !texts.Contains(key));

        GameObject managers = Engine.AllComponents.OfType<LocalizationUpdateComponentText>().Single().gameObject;
        GameObject child = new GameObject("Header");
        child.transform.SetParent(managers.transform);
        Text header = child.AddComponent<Text>();
        header.text = "Income";
        Run("type Settings._dropdownSelectLanguage 2", "call Settings.SelectLanguage", "call LocalizationUpdateComponentText.UpdateLocalizationText");
        Assert.Equal("Доходы", header.text);
        Run("type Settings._dropdownSelectLanguage 0", "call Settings.SelectLanguage", "call LocalizationUpdateComponentText.UpdateLocalizationText");
        Assert.Equal("Income", header.text);
    }
}

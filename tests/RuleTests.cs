/*
 * Checks rules of the budget code directly against its static classes and through the loaded
 * scene. The first class works on data: every enum and number mapping must round-trip, a saved
 * month range must keep only months inside it, and a changed no-ads key must be rejected.
 * SceneRuleTests drives the scene as a user would, through SceneTest's Run and Show: Run passes
 * each command line to Commands.Execute, and Show reads back what a named element displays. The
 * scene tests then check the receipt split, the month-range picker, invoice deletion and the
 * saving verdict.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, where no job's test already takes the path.</summary>
public class RuleTests : DataFolder
{
    /// <summary>
    /// For each value of the enum, number must give the value's own underlying int, and type must
    /// turn that int back into the same value. So both maps have to cover the whole enum and agree
    /// with the declared numbers. For example, a value declared as 3 must map to 3, and 3 must map
    /// back to it.
    /// </summary>
    static void AssertInverse<T>(Func<int, T> type, Func<T, int> number) where T : Enum
    {
        foreach (T value in Enum.GetValues(typeof(T)).Cast<T>())
        {
            Assert.Equal(Convert.ToInt32(value), number(value));
            Assert.Equal(value, type(number(value)));
        }
    }

    [Fact]
    public void TypeAndNumberMapsAreEachOthersInverse()
    {
        AssertInverse<TransferTypeAmount>(classProcedures.GetTransferType, classProcedures.GetNumTransferType);
        AssertInverse<TypeAddIncome>(classProcedures.GetTypeAddIncome, classProcedures.GetNumIncomeFromType);
        AssertInverse<TypeCostsHousing>(classProcedures.GetTypeCostsHousing, classProcedures.GetNumCostsHousingFromType);
        AssertInverse<TypeCostsNutrition>(classProcedures.GetTypeCostsNutrition, classProcedures.GetNumCostsNutritionFromType);
        AssertInverse<TypeCostsCommonDebts>(classProcedures.GetTypeCostsCommonDebts, classProcedures.GetNumCostsCommonDebtsFromType);
        AssertInverse<TypeCostsTransport>(classProcedures.GetTypeCostsTransport, classProcedures.GetNumTypeCostsTransport);
        AssertInverse<TypeCostsRelaxation>(classProcedures.GetTypeCostsRelaxation, classProcedures.GetNumTypeCostsRelaxation);
        AssertInverse<TypeCostsPersonalExpenses>(classProcedures.GetTypeCostsPersonalExpenses, classProcedures.GetNumTypeCostsPersonalExpenses);
        // Saving costs have only a type map to test here, so the enum's own cast supplies the
        // number direction.
        AssertInverse<TypeCostsSaving>(classProcedures.GetTypeCostsSaving, v => (int)v);
    }

    [Fact]
    public void MonthsBetweenKeepOnlyTheRange()
    {
        // March sits between February and May, and April holds no data. So the range from 1 March
        // to 1 April must return March alone, and the test cannot tell whether the end date itself
        // is included.
        foreach (int month in new[] { 2, 3, 5 })
        {
            SaveLoadFile.SaveAmountData(new DateTime(2026, month, 15), new SaveLoadFile.clAmountData());
        }

        var between = SaveLoadFile.GetAmountDataBetween(new DateTime(2026, 3, 1), new DateTime(2026, 4, 1));

        Assert.Equal(new[] { 3 }, between.Select(d => d._Date.Month));
    }

    [Fact]
    public void ChangedNoAdsKeyIsRemovedAndAdsShow()
    {
        // The no-ads marker is stored and then its AdsID preference is overwritten with another
        // value. The check must refuse it and delete the key.
        classProcedures.SaveSafeNoAds();
        PlayerPrefs.SetString("AdsID", "0000");

        Assert.False(classProcedures.CheckSafeNoAds());
        Assert.False(PlayerPrefs.HasKey("AdsID"));
    }
}

public class SceneRuleTests : SceneTest
{
    [Fact]
    public void RussianSystemLanguageStartsInRussian()
    {
        // The Russian locale, and a persistent data path in its own subfolder, are set before the
        // scene loads again. The header must then come up in Russian and the Country preference
        // must be stored as RU.
        Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", System.IO.Path.Combine(DataPath, "first run"));
        Scene.Load();

        Assert.Equal("Доходы", Show("Main._TextHeaderIncome"));
        Assert.Equal("RU", PlayerPrefs.GetString("Country"));
    }

    [Fact]
    public void ReceiptPanelsTakeFromTheTotalInOrder()
    {
        // The QR string gives a total of 1376.00. The first panel takes 1000, which leaves 376.
        // The second panel asks for 500, so EditAmount cuts it to 376.00 and leaves nothing in
        // other costs.
        Run("call QRcodeRezult.SetActive true", "call QRcodeRezult.SetStringQRcodeRezult s=1376.00",
            "call QRcodeRezult.AddPanelCosts", "type AddPanelCostsQRcodeRezult[1]._InputFieldAddSumm 1000",
            "call QRcodeRezult.AddPanelCosts", "type AddPanelCostsQRcodeRezult[2]._InputFieldAddSumm 500",
            "call AddPanelCostsQRcodeRezult[2].EditAmount");

        Assert.Equal("376.00", Show("AddPanelCostsQRcodeRezult[2]._InputFieldAddSumm"));
        Assert.Equal("0.00", Show("QRcodeRezult._TextAmountCostsOther"));
        Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), Show("QRcodeRezult._textQRcodeDate").Substring(0, 10));
    }

    [Fact]
    public void MonthRangeCannotInvertAndYearStepsClamp()
    {
        string now = DateTime.Now.ToString("MM.yyyy");
        // Four forward month steps with argument 1 and one backward step with argument 2 must
        // leave both dates on the current month, so the range cannot invert.
        Run("call Statistics.OpenSelectStatisticMonthBetween",
            "call SelectStatisticMonthBetween.AddMonth 1", "call SelectStatisticMonthBetween.AddMonth 1",
            "call SelectStatisticMonthBetween.AddMonth 1", "call SelectStatisticMonthBetween.AddMonth 1",
            "call SelectStatisticMonthBetween.SubtractMonth 2");
        Assert.Equal(now, Show("SelectStatisticMonthBetween.textValueSelectStatisticDate1"));
        Assert.Equal(now, Show("SelectStatisticMonthBetween.textValueSelectStatisticDate2"));

        // After the first date steps back to last month, a forward year step clamps it to the
        // current month instead of moving twelve months.
        Run("call SelectStatisticMonthBetween.SubtractMonth 1", "call SelectStatisticMonthBetween.AddYear 1");
        Assert.Equal(now, Show("SelectStatisticMonthBetween.textValueSelectStatisticDate1"));

        // The second date's two-year backward step stops at the first date, which is one month
        // before now.
        Run("call SelectStatisticMonthBetween.SubtractMonth 1", "call SelectStatisticMonthBetween.SubtractYear 2");
        Assert.Equal(DateTime.Now.AddMonths(-1).ToString("MM.yyyy"), Show("SelectStatisticMonthBetween.textValueSelectStatisticDate2"));
    }

    [Fact]
    public void CancelledOrKeptInvoiceDeletionLeavesTheAmount()
    {
        // The invoice toggle makes each AddSumm a separate 100 invoice, for 200 in all. The first
        // deletion is cancelled, and the second runs with subtraction switched off, so the amount
        // stays at 200 while one invoice remains saved.
        Run("call AddCalculator[0].SetActive true", "type AddCalculator[0]._ToggleInvoiceON true",
            "type AddCalculator[0]._InputFieldAddSumm 100", "call AddCalculator[0].AddSumm", "call AddCalculator[0].AddSumm",
            "call ViewInvoice.OpenViewInvoiceIncome",
            "call InvoiceContent[1].DeleteInvoice", "call ViewInvoice.CloseDeleteInvoice",
            "call InvoiceContent[2].DeleteInvoice", "type ViewInvoice._ToggleSubtractValueON false", "call ViewInvoice.DeleteInvoice");

        Assert.Equal("200.00", Show("Main._inputIncomeOther"));
        Assert.Single(SaveLoadFile.GetAmountData(DateTime.Now)._IncomeInvoice);
        Assert.Equal(2, Engine.AllComponents.OfType<InvoiceContent>().Count());
    }

    [Fact]
    public void SavingUnderTenPercentAttractsAttentionAndNoIncomeADislike()
    {
        // With no income the panel shows dislike. Saving 50 out of 1000 income is 5.00%, which is
        // under ten percent, so it shows attention and red text.
        Run("call Statistics.OpenPanelStatistics");
        Assert.Equal("_spriteDislike", Show("Statistics._imageLike"));

        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "type Main._inputCostsSaving[2] 50", "call Main.SetCostsFromEditInputFieldCostsSaving 2",
            "call Statistics.OpenPanelStatistics");
        Assert.Equal("_spriteAttention", Show("Statistics._imageLike"));
        Assert.Equal("<color=red>5.00%</color> of income saved, less than advised", Show("Statistics._textValueStatisticSaving"));
    }
}

/*
 * End-to-end checks of the budget app that drive the loaded scene with command lines given to Run
 * and read back what a user would see through Show. In those lines "type" fills a field, "call"
 * invokes a method with an optional argument, "wait" lets seconds pass and "click" presses a named
 * object. Show yields a text, "active" or "hidden", a sprite name in brackets, a dropdown's value
 * and caption, or a texture size. Saved months are checked in the per-test data folder through
 * SaveLoadFile, and engine or ad requests through the captured Log. Amounts are expected in the
 * en-US form set up by DataFolder, so a sum reads "1,050.00".
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using IAP;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, through the scene and the lines a user types.</summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Month and NextMonth use the same "MM.yyyy" form as the month label and the saved file name
    /// (Month + ".bud"), and are read from the clock once, when the class is first used.
    /// </summary>
    static readonly string Month = DateTime.Now.ToString("MM.yyyy");
    static readonly string NextMonth = DateTime.Now.AddMonths(1).ToString("MM.yyyy");

    /// <summary>
    /// First throws when no component of type T exists, so a missing object fails the test at this
    /// point.
    /// </summary>
    static T Find<T>() => Engine.AllComponents.OfType<T>().First();

    [Fact]
    public void J1_StartShowsTheCurrentMonthEmptyInEnglishAndSavesIt()
    {
        // With no saved data the app opens on today's month, and every total starts at zero.
        Assert.Equal(Month, Show("Main._TextMonthData"));
        Assert.Equal("0.00", Show("Main._TextIncomeSummDownMenu"));
        Assert.Equal("0.00", Show("Main._TextCostsSummDownMenu"));
        Assert.Equal("0.00", Show("Main._TextProfitSummDownMenu"));
        Assert.Equal("Income", Show("Main._TextHeaderIncome"));
        Assert.True(File.Exists(Path.Combine(DataPath, "Saved", Month + ".bud")));
        // The line comes from the admob stub's showBannerRelative, which prints "top" only when
        // the position is AdPosition.TOP_CENTER.
        Assert.Contains("Admob: showBannerRelative defaultBanner at top", Log);
    }

    [Fact]
    public void J2_IncomeByFieldShowsTotalsAndRowsAndSaves()
    {
        // The text "abc" is not a number, so other income adds nothing and the total is 1000 + 50.
        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "type Main._inputIncomeAwards 50", "call Main.SetIncomeFromEditInputFieldIncomeAwards",
            "type Main._inputIncomeOther abc", "call Main.SetIncomeFromEditInputFieldIncomeOther");

        // Profit equals income here because no costs were entered: 1050 − 0 = 1050.
        Assert.Equal("1,050.00", Show("Main._TextIncomeSummDownMenu"));
        Assert.Equal("1,050.00", Show("Main._TextProfitSummDownMenu"));
        // The awards value of 50 is saved at index 19, so row 19 is the awards row and becomes
        // visible once it holds an amount, while row 0 stays hidden.
        Assert.Equal("active", Show("Main._goPanelIncome[19]"));
        Assert.Equal("hidden", Show("Main._goPanelIncome[0]"));
        Assert.Equal(50, SaveLoadFile.GetAmountData(DateTime.Now)._AmountIncome[19]);
    }

    [Fact]
    public void J3_AddAndSubtractIncomeClampsAtZero()
    {
        // Income type 6 opens the add panel under the heading "Rent", and that amount lands in the
        // rent field.
        Run("call Main.SetAddIncome 6");
        Assert.Equal("active", Show("Main._goPanelAddIncome"));
        Assert.Equal("Rent", Show("Main._TextHeaderAddIncome"));

        Run("type Main._inputAddIncome 500", "call Main.AddIncome true");
        Assert.Equal("500.00", Show("Main._inputIncomeRent"));
        Assert.Equal("hidden", Show("Main._goPanelAddIncome"));

        // Subtracting 800 from 500 would give −300, but the field and the income total stop at
        // 0.00.
        Run("call Main.SetAddIncome 6", "type Main._inputAddIncome 800", "call Main.AddIncome false");
        Assert.Equal("0.00", Show("Main._inputIncomeRent"));
        Assert.Equal("0.00", Show("Main._TextIncomeSummDownMenu"));
    }

    [Fact]
    public void J4_CostsByFieldSumEachGroupAndTheProfit()
    {
        // Income of 2000 gives the profit something to subtract from.
        Run("type Main._inputIncomeSalary 2000", "call Main.SetIncomeFromEditInputFieldIncomeSalary");
        string[] groups = { "Housing", "Nutrition", "CommonDebts", "Transport", "Relaxation", "PersonalExpenses", "Saving" };
        foreach (string group in groups)
        {
            // Each group gets 100 in sub-type 1 and 20 in sub-type 2, so every group sum is 120.
            Run($"type Main._inputCosts{group}[1] 100", $"call Main.SetCostsFromEditInputFieldCosts{group} 1",
                $"type Main._inputCosts{group}[2] 20", $"call Main.SetCostsFromEditInputFieldCosts{group} 2");
        }
        Run("type Main._inputCostsOther 16", "call Main.SetCostsFromEditInputFieldCostsOther");

        foreach (string group in groups) Assert.Equal("120.00", Show($"Main._TextAmountCosts{group}Summ"));
        // Seven groups at 120 make 840, and other costs of 16 bring the total to 856.
        Assert.Equal("856.00", Show("Main._TextCostsSummDownMenu"));
        // 2000 − 856 = 1144.
        Assert.Equal("1,144.00", Show("Main._TextProfitSummDownMenu"));
    }

    [Fact]
    public void J5_AddAndSubtractCostsOnTheChosenSubTypeClampAtZero()
    {
        // The argument 2 picks the nutrition sub-type that the add panel will change.
        Run("call Main.OpenPanelCostsNutrition", "call Main.OpenPanelAddCostsNutrition 2");
        Assert.Equal("active", Show("Main._goPanelAddCostsNutrition"));
        Run("type Main._inputAddCostsNutrition 40", "call Main.AddCostsNutrition true");
        Assert.Equal("40.00", Show("Main._inputCostsNutrition[2]"));
        Assert.Equal("hidden", Show("Main._goPanelAddCostsNutrition"));

        // Taking 100 from 40 stops at 0.00 instead of going to −60.
        Run("call Main.OpenPanelAddCostsNutrition 2", "type Main._inputAddCostsNutrition 100", "call Main.AddCostsNutrition false");
        Assert.Equal("0.00", Show("Main._inputCostsNutrition[2]"));

        Run("call Main.OpenPanelAddCostsOther", "type Main._inputAddCostsOther 30", "call Main.AddCostsOther true");
        Assert.Equal("30.00", Show("Main._inputCostsOther"));
        // Taking 50 from 30 stops at zero, and nutrition is already zero, so total costs are 0.00.
        Run("call Main.OpenPanelAddCostsOther", "type Main._inputAddCostsOther 50", "call Main.AddCostsOther false");
        Assert.Equal("0.00", Show("Main._TextCostsSummDownMenu"));
    }

    [Fact]
    public void J6_CalculatorAddsSubtractsKeepsInvoicesAndRepeatsHeldMinutes()
    {
        // Calculator 1 writes to housing invoices with dropdown type 4. Because the invoice toggle
        // is on, each add or subtract step is kept as its own invoice named "flat".
        Run("call AddCalculator[1].SetActive true",
            "type AddCalculator[1]._DropdownTypeAddSumm 4", "call AddCalculator[1].SelectDropdown",
            "type AddCalculator[1]._ToggleInvoiceON true", "call AddCalculator[1].CheckedToggleInvoiceON",
            "type AddCalculator[1]._InputFieldNameInvoice flat",
            "type AddCalculator[1]._InputFieldAddSumm 5", "call AddCalculator[1].AddSumm",
            "type AddCalculator[1]._InputFieldAddSumm 2", "call AddCalculator[1].SubtractSumm");

        // 5 − 2 = 3, and the step history keeps each sign: " +5 -2".
        Assert.Equal("3.00", Show("AddCalculator[1]._TextSumm"));
        Assert.Equal(" +5 -2", Show("AddCalculator[1]._TextAddSummOld"));
        // The shown date and time are read in the US order MM/dd/yyyy, which the English system
        // language selects.
        DateTime shown = DateTime.ParseExact(Show("AddCalculator[1]._TextInvoiceDate") + " " + Show("AddCalculator[1]._TextInvoiceTime"), "MM/dd/yyyy HH:mm", null);
        var invoices = Main._clAmountData._CostsHousingInvoice;
        // A subtraction is stored as a negative invoice amount, so the two steps give 5 and −2.
        Assert.Equal(new[] { 5.0, -2.0 }, invoices.Select(i => i._amount));
        Assert.All(invoices, i => Assert.Equal((1, 4, shown, "flat"), (i._iNumTransferTypeAmount, i._iNumType, i._date, i._name)));

        // For the US the day button steps months and the month button steps days.
        Run("call AddCalculator[1].ButtonAddDay", "call AddCalculator[1].ButtonAddMonth true");
        // The expected value follows the steps in order: a month forward, then a day back. From a
        // 31st, AddMonths lands on the next month's last day, and the day back is taken from
        // there. The app must step the same way to match.
        Assert.Equal(shown.Date.AddMonths(1).AddDays(-1).ToString("MM/dd/yyyy"), Show("AddCalculator[1]._TextInvoiceDate"));

        // ButtonAddMinutes keeps adding minutes while it is held, and the wait lets the repeats
        // run.
        Run("call AddCalculator[1].ButtonAddMinutes", "wait 1");
        TimeSpan held = TimeSpan.Parse(Show("AddCalculator[1]._TextInvoiceTime"));
        // Releasing with ButtonUpAddMinutes stops the repeats, so after another second the time
        // must still equal the held value.
        Run("call AddCalculator[1].ButtonUpAddMinutes", "wait 1");
        Assert.Equal(held, TimeSpan.Parse(Show("AddCalculator[1]._TextInvoiceTime")));
        // A day is added before the modulo so that a wrap past midnight still counts forward. For
        // example, shown 23:59 and held 00:01 give −23:58 + 24:00 = 2 minutes, which passes the
        // check of at least 2.
        Assert.True((held - shown.TimeOfDay + TimeSpan.FromDays(1)).TotalMinutes % 1440 >= 2);
    }

    [Fact]
    public void J7_MissingMonthAsksToCreateItAndAnExistingOneLoads()
    {
        // The next month has no file yet, so NextMonth only opens the create prompt and the label
        // stays on the current month.
        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary", "call Main.NextMonth");
        Assert.Equal("active", Show("Main._goPanelCreateNextMonth"));
        Assert.Equal("Create the month?\n" + NextMonth, Show("Main._TextTitleCreateNextMonth"));
        Assert.Equal(Month, Show("Main._TextMonthData"));

        // Creating the month switches to it empty and writes its file right away.
        Run("call Main.ClickCreateNextMonth");
        Assert.Equal("hidden", Show("Main._goPanelCreateNextMonth"));
        Assert.Equal(NextMonth, Show("Main._TextMonthData"));
        Assert.Equal("0.00", Show("Main._TextIncomeSummDownMenu"));
        Assert.True(File.Exists(Path.Combine(DataPath, "Saved", NextMonth + ".bud")));

        // Going back loads the saved current month, so the salary of 1000 reappears.
        Run("call Main.BackMonth");
        Assert.Equal(Month, Show("Main._TextMonthData"));
        Assert.Equal("1,000.00", Show("Main._TextIncomeSummDownMenu"));
    }

    [Fact]
    public void J8_AmountCarriedToNextMonthLandsThereAndTheMonthStays()
    {
        // The argument "1-3" selects housing sub-type 3, which the panel title names "Insurance",
        // and the amount field is prefilled with its 120.
        Run("type Main._inputCostsHousing[3] 120", "call Main.SetCostsFromEditInputFieldCostsHousing 3",
            "call Main.ClickSetTransferAmountNextMonth 1-3");
        Assert.Equal("active", Show("Main._goPanelTransferAmountNextMonth"));
        Assert.Equal("120.00", Show("Main._InputFieldTransferAmountNextMonth"));
        Assert.Equal("Carry over to next month\n" + NextMonth + "\nInsurance", Show("Main._TextTypeTransferAmountNextMonth"));

        // The amount can be edited before carrying it over, so 90 rather than 120 is written into
        // next month's file.
        Run("type Main._InputFieldTransferAmountNextMonth 90", "call Main.ClickTransferAmountNextMonth");

        Assert.Equal(90, SaveLoadFile.GetAmountData(DateTime.Now.AddMonths(1))._AmountCostsHousing[3]);
        // Carrying over writes only to next month: the view stays on this month and its costs
        // remain 120.
        Assert.Equal(Month, Show("Main._TextMonthData"));
        Assert.Equal("120.00", Show("Main._TextCostsSummDownMenu"));
        Assert.Equal("hidden", Show("Main._goPanelTransferAmountNextMonth"));
    }

    [Fact]
    public void J9_NextMonthMarksAreSavedAndFollowTheLoadedMonth()
    {
        Run("call Main.ClickIncomeNextMonth 1", "call Main.ClickCostsHousingNextMonth 2");
        // A mark shows the "Yes" sprite and is saved in the current month's data at once.
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.True(SaveLoadFile.GetAmountData(DateTime.Now)._AmountCostsHousingNextMonth[2]);

        // A newly created month starts with every mark off.
        Run("call Main.NextMonth", "call Main.ClickCreateNextMonth");
        Assert.Equal("[_spriteIncomeNextMonthNo]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.Equal("[_spriteIncomeNextMonthNo]", Show("Main._buttonCostsHousingNextMonth[2]"));

        // Marks belong to each month, so loading the earlier month brings its marks back.
        Run("call Main.BackMonth");
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonIncomeNextMonth[1]"));
        Assert.Equal("[_spriteIncomeNextMonthYes]", Show("Main._buttonCostsHousingNextMonth[2]"));
    }

    /// <summary>A salary invoice of 100 and a groceries invoice of 30, made through the calculators.</summary>
    static void AddTwoInvoices()
    {
        // Calculator 0 records salary, shown as "Salary", and calculator 2 records groceries, each
        // as one named invoice.
        Run("call AddCalculator[0].SetActive true", "type AddCalculator[0]._DropdownTypeAddSumm 1",
            "type AddCalculator[0]._ToggleInvoiceON true", "type AddCalculator[0]._InputFieldNameInvoice bonus",
            "type AddCalculator[0]._InputFieldAddSumm 100", "call AddCalculator[0].AddSumm",
            "call AddCalculator[2].SetActive true", "type AddCalculator[2]._DropdownTypeAddSumm 1",
            "type AddCalculator[2]._ToggleInvoiceON true", "type AddCalculator[2]._InputFieldNameInvoice market",
            "type AddCalculator[2]._InputFieldAddSumm 30", "call AddCalculator[2].AddSumm");
    }

    [Fact]
    public void J10_InvoiceListShowsARowPerInvoice()
    {
        AddTwoInvoices();

        // Only income invoices are listed, so the salary invoice fills the row read at index 1.
        Run("call ViewInvoice.OpenViewInvoiceIncome");
        Assert.Equal("active", Show("Main._goViewInvoice"));
        Assert.Equal("Income: Invoice.", Show("ViewInvoice._TextHeaderInvoice"));
        Assert.Equal(new[] { "Salary", DateTime.Now.ToString("MM/dd/yyyy"), "100.00", "bonus" },
            new[] { "_TextInvoiceNameType", "_TextInvoiceDateTime", "_TextInvoiceAmount", "_TextInvoiceName" }.Select(f => Show("InvoiceContent[1]." + f)));
        // Two InvoiceContent components exist while the list holds one invoice, so the row sits
        // beside one more such component.
        Assert.Equal(2, Engine.AllComponents.OfType<InvoiceContent>().Count());

        Run("call ViewInvoice.OpenViewInvoiceCosts");
        Assert.Equal("Groceries 30.00 market", Show("InvoiceContent[1]._TextInvoiceNameType") + " " + Show("InvoiceContent[1]._TextInvoiceAmount") + " " + Show("InvoiceContent[1]._TextInvoiceName"));
        // The count stays at 2 after switching lists, so income rows are replaced by cost rows,
        // not added to them.
        Assert.Equal(2, Engine.AllComponents.OfType<InvoiceContent>().Count());

        Run("call ViewInvoice.Close");
        Assert.Equal("hidden", Show("Main._goViewInvoice"));
    }

    [Fact]
    public void J11_DeletingAnInvoiceTakesItsAmountOffFlooredAtZero()
    {
        AddTwoInvoices();
        // The salary field is overwritten with 60 after the 100 invoice, so deleting that invoice
        // can take off more than the field holds.
        Run("type Main._inputIncomeSalary 60", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "call ViewInvoice.OpenViewInvoiceIncome", "call InvoiceContent[1].DeleteInvoice");
        Assert.Equal("active", Show("ViewInvoice._goDialogDeleteInvoice"));
        // The confirmation text sits on the row's own component and names type, amount, name and
        // date.
        Assert.Equal("Delete the entry?\nSalary 100.00 bonus " + DateTime.Now.ToString("MM/dd/yyyy"), Show("InvoiceContent[1]._textHeaderDeleteInvoice"));

        // With the subtract toggle on, deleting also takes 100 off the salary field, and 60 − 100
        // stops at 0.00.
        Run("type ViewInvoice._ToggleSubtractValueON true", "call ViewInvoice.DeleteInvoice");

        Assert.Equal("hidden", Show("ViewInvoice._goDialogDeleteInvoice"));
        // Only the one extra InvoiceContent remains once the deleted row is gone.
        Assert.Single(Engine.AllComponents.OfType<InvoiceContent>());
        Assert.Equal("0.00", Show("Main._inputIncomeSalary"));
        // The deletion is saved: the income invoice list is empty, and the groceries invoice is
        // kept.
        SaveLoadFile.clAmountData saved = SaveLoadFile.GetAmountData(DateTime.Now);
        Assert.Empty(saved._IncomeInvoice);
        Assert.Single(saved._CostsNutritionInvoice);
    }

    [Fact]
    public void J12_StatisticsShowRatiosSpriteChartsAndSortedCosts()
    {
        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary", "call Statistics.OpenPanelStatistics");
        // Without costs each cost group shows 0.00%, and Housing comes first.
        Assert.StartsWith("<color=magenta>0.00%</color> Housing", Show("Statistics._textValueStatisticCosts"));

        // Rent 250, groceries 100, transport 0 and reserve fund 150 make costs of 500.
        Run("call Statistics.ClosePanelStatistics",
            "type Main._inputCostsHousing[4] 250", "call Main.SetCostsFromEditInputFieldCostsHousing 4",
            "type Main._inputCostsNutrition[1] 100", "call Main.SetCostsFromEditInputFieldCostsNutrition 1",
            "type Main._inputCostsTransport[1] 0", "call Main.SetCostsFromEditInputFieldCostsTransport 1",
            "type Main._inputCostsSaving[1] 150", "call Main.SetCostsFromEditInputFieldCostsSaving 1",
            "call Statistics.OpenPanelStatistics");

        Assert.Equal("active", Show("Statistics._goPanelStatistics"));
        // 500 of costs against 1000 of income is 50.00%.
        Assert.Equal("<color=red>500.00</color>/<color=yellow>1,000.00</color> = <color=green>50.00%</color>", Show("Statistics._textValueStatisticRatioOfIncomeToExpenses"));
        Assert.Equal("Profit: <color=green>500.00</color>", Show("Statistics._textHeaderStatisticProfit"));
        // Saving is measured against income: 150 / 1000 = 15.00%. This share gets the praise text
        // and the "like" sprite.
        Assert.Equal("<color=green>15.00%</color> of income saved, well done", Show("Statistics._textValueStatisticSaving"));
        Assert.Equal("_spriteLike", Show("Statistics._imageLike"));
        Assert.Equal("128x128", Show("Statistics._riStatisticCosts"));
        // Rows are sorted by amount and each shows its share of costs: 250/500 = 50%, 150/500 =
        // 30%, 100/500 = 20%. Transport at zero gets no row.
        Assert.Equal(new[] { "Rent 250.00 50.00%", "Reserve fund 150.00 30.00%", "Groceries 100.00 20.00%" },
            Enumerable.Range(1, 3).Select(i => string.Join(" ", new[] { "Name", "Amount", "Percent" }.Select(f => Show($"StatisticCostsSorded[{i}]._textStatisticCosts{f}")))));
        // Three rows are filled while four StatisticCostsSorded components exist.
        Assert.Equal(4, Engine.AllComponents.OfType<StatisticCostsSorded>().Count());
        Assert.Equal("active", Show("Main._ImageButtonAnalizDown"));

        Run("call Statistics.ClosePanelStatistics");
        Assert.Equal("hidden", Show("Statistics._goPanelStatistics"));
    }

    [Fact]
    public void J13_StatisticsOverMonthsSumTheChosenRange()
    {
        string previous = DateTime.Now.AddMonths(-1).ToString("MM.yyyy");
        // Expected strings below still use "," for thousands and "." for decimals, which en-GB
        // shares with en-US.
        CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-GB");
        // Going back to a month without a file asks to create it, and ClickCreateNextMonth creates
        // that earlier month even though its name says next. The earlier month then gets a salary
        // of 500 before the view returns to the current month.
        Run("type Main._inputIncomeSalary 1000", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "type Main._inputCostsOther 200", "call Main.SetCostsFromEditInputFieldCostsOther",
            "call Main.BackMonth", "call Main.ClickCreateNextMonth",
            "type Main._inputIncomeSalary 500", "call Main.SetIncomeFromEditInputFieldIncomeSalary",
            "call Main.NextMonth", "call Statistics.OpenPanelStatistics", "call Statistics.ClickButtonWiewAllStatistics");
        Assert.Equal("active", Show("Statistics._goSelectStatisticMonthBetween"));
        // The range picker starts three months back and ends on the current month.
        Assert.Equal(DateTime.Now.AddMonths(-3).ToString("MM.yyyy"), Show("SelectStatisticMonthBetween.textValueSelectStatisticDate1"));
        Assert.Equal(Month, Show("SelectStatisticMonthBetween.textValueSelectStatisticDate2"));

        Run("call SelectStatisticMonthBetween.SetBetween");

        // The order of the two months in the header is left open.
        Assert.Contains(Show("Statistics._TextHeaderStatistics"), new[] { $"Statistics {previous}-{Month}", $"Statistics {Month}-{previous}" });
        // Two saved months fall in the range.
        Assert.Equal("2", Show("Statistics._ButtonAllStatistic"));
        // Income is summed over both months, 1000 + 500 = 1500, against 200 of costs.
        Assert.StartsWith("<color=red>200.00</color>/<color=yellow>1,500.00</color>", Show("Statistics._textValueStatisticRatioOfIncomeToExpenses"));
        // All 200 of costs are other costs, so that group holds 100.00%.
        Assert.EndsWith("<color=black>100.00%</color> Other costs", Show("Statistics._textValueStatisticCosts"));
        Assert.Equal("hidden", Show("Statistics._goSelectStatisticMonthBetween"));
    }

    [Fact]
    public void J15_ScannedReceiptReachesTheResultAndIsSaved()
    {
        // WEBCAM_IMAGE points the scanner at a receipt picture. The finally block clears it even
        // when Run throws, so later tests do not scan it.
        Environment.SetEnvironmentVariable("WEBCAM_IMAGE", RepoFile("tests/data/receipt.png"));
        try
        {
            Run("call Main.OpenQRcodeScanner");
        }
        finally
        {
            Environment.SetEnvironmentVariable("WEBCAM_IMAGE", null);
        }

        // A successful scan closes the scanner, opens the result panel and plays the scan sound.
        Assert.Equal("hidden", Show("Main._goQRcodeScanner"));
        Assert.Equal("active", Show("Main._goQRcodeRezult"));
        Assert.Equal("Receipt total: 1376.00", Show("QRcodeRezult._textHeaderQRcodeRezult"));
        // The date and time come from the t field of the decoded text and are shown in the US
        // order.
        Assert.Equal("12/22/2018 16:12", Show("QRcodeRezult._textQRcodeDate"));
        // Before any split, the whole receipt total is put under other costs.
        Assert.Equal("1,376.00", Show("QRcodeRezult._TextAmountCostsOther"));
        // The decoded text is saved as read.
        Assert.Equal("t=20181222T1612&s=1376.00&fn=8710000101923625&i=68071&fp=1571071292&n=1", SaveLoadFile.GetQRcodeSaved());
        Assert.Contains("soundScan", Log);
    }

    [Fact]
    public void J16_SplitReceiptLandsWholeInTheReceiptsMonth()
    {
        // A split moves 1000 of the 1376 to nutrition sub-type 1, and other costs keep the
        // remaining 376.
        Run("call QRcodeRezult.SetActive true",
            "call QRcodeRezult.SetStringQRcodeRezult t=20181222T1612&s=1376.00&fn=1",
            "call QRcodeRezult.AddPanelCosts",
            "type AddPanelCostsQRcodeRezult[1]._DropdownSelectTypeAddSumm 1",
            "call AddPanelCostsQRcodeRezult[1].SelectDropdownTypeAddSumm",
            "type AddPanelCostsQRcodeRezult[1]._DropdownSelectCosts 1",
            "type AddPanelCostsQRcodeRezult[1]._InputFieldAddSumm 1000",
            "call AddPanelCostsQRcodeRezult[1].EditAmount");
        Assert.Equal("376.00", Show("QRcodeRezult._TextAmountCostsOther"));

        // Accepting switches to the receipt's month and saves the split there, with the invoice
        // dated at the receipt's time, and today's month is left untouched.
        Run("call QRcodeRezult.AcceptRezult");

        Assert.Equal("12.2018", Show("Main._TextMonthData"));
        SaveLoadFile.clAmountData december = SaveLoadFile.GetAmountData(new DateTime(2018, 12, 1));
        Assert.Equal(376, december._AmountCostsOther);
        Assert.Equal(1000, december._AmountCostsNutrition[1]);
        Assert.Equal(new DateTime(2018, 12, 22, 16, 12, 0), december._CostsNutritionInvoice.Single()._date);
        Assert.Equal(0, SaveLoadFile.GetAmountData(DateTime.Now)._AmountCostsOther);
        Assert.Equal("hidden", Show("Main._goQRcodeRezult"));

        Run("call QRcodeRezult.TestParser");
        Assert.Equal("1376.00", Show("QRcodeRezult._textQRcodeResult"));

        // A text without an s field gives a total of 0.00 and an empty amount in the header.
        Run("call QRcodeRezult.SetStringQRcodeRezult t=20181223T1000&fn=2");
        Assert.Equal("0.00", Show("QRcodeRezult._TextAmountCostsOther"));
        Assert.Equal("Receipt total: ", Show("QRcodeRezult._textHeaderQRcodeRezult"));
    }

    [Fact]
    public void J17_LanguageIsSavedRelabelsAndSetsTheDateFormat()
    {
        Run("call Main.OpenCenterMenuSettings");
        Assert.Equal("active", Show("Settings._goSettings"));
        Assert.Equal("Settings", Show("Settings._textHeaderSettings"));
        // Language 0 is English, matching the English system language set for each test.
        Assert.Equal("0 (English)", Show("Settings._dropdownSelectLanguage"));

        // Language 2 is Russian. Choosing it relabels both the main screen and the statistics
        // panel.
        Run("type Settings._dropdownSelectLanguage 2", "call Settings.SelectLanguage", "call Settings.CloseSettings");
        Assert.Equal("hidden", Show("Settings._goSettings"));
        Assert.Equal("Доходы", Show("Main._TextHeaderIncome"));
        Assert.Equal("Накопления:", Show("Statistics._textHeaderStatisticSaving"));

        // After the scene reloads the Russian labels remain, so the choice was saved.
        Scene.Load();
        Assert.Equal("Доходы", Show("Main._TextHeaderIncome"));
        Run("call AddCalculator[0].SetActive true", "call AddCalculator[0].ButtonAddDay");
        // In the Russian date order the day button adds one day, unlike the US order checked in
        // J6.
        Assert.Equal(DateTime.Now.AddDays(1).ToString("dd.MM.yyyy"), Show("AddCalculator[0]._TextInvoiceDate"));

        Run("call Settings.QuitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void J18_TabsShowOneViewAndTheInvoiceListFollows()
    {
        Run("call ViewInvoice.OpenViewInvoiceIncome", "call Main.OpenCenterMenuCosts");
        // The tabs show one view at a time, and the open invoice list switches to costs along with
        // the tab.
        Assert.Equal(new[] { "hidden", "active" }, new[] { Show("Main._goCenterMenuIncome"), Show("Main._goCenterMenuCosts") });
        Assert.Equal("Costs: Invoice.", Show("ViewInvoice._TextHeaderInvoice"));
        // Opening the costs tab lights only the Subtract button.
        Assert.Equal(new[] { "hidden", "active", "hidden", "hidden" },
            new[] { "Add", "Subtract", "Analiz", "Setting" }.Select(b => Show($"Main._ImageButton{b}Down")));

        Run("call Main.OpenCenterMenuSettings");
        // Settings hides the costs view and the invoice list, and lights only the Setting button.
        Assert.Equal(new[] { "hidden", "hidden", "hidden", "active" },
            new[] { Show("Main._goCenterMenuCosts"), Show("Main._goViewInvoice"), Show("Main._ImageButtonAddDown"), Show("Main._ImageButtonSettingDown") });

        // Index 2 lights Analiz and turns Add off, following the order Add, Subtract, Analiz,
        // Setting.
        Run("call Main.OpenCenterMenuIncome", "call Main.ViewImageButtonDown 2");
        Assert.Equal(new[] { "active", "hidden", "hidden", "active" },
            new[] { Show("Main._goCenterMenuIncome"), Show("Settings._goSettings"), Show("Main._ImageButtonAddDown"), Show("Main._ImageButtonAnalizDown") });
    }

    [Fact]
    public void J19_VolumesAreRestoredAndMusicCrossFades()
    {
        // Both volumes are saved, so a reload restores them: the sound volume as
        // AudioListener.volume and music at 0.4.
        Run("call AudioManager.SetSoundVolume 0.3", "call AudioManager.SetMusicVolume 0.4");
        Scene.Load();
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.4f, AudioManager._AudioManager.musicVolume);

        // The music sources are taken in the order AllComponents yields them, and index 0 is the
        // one playing before the switch.
        AudioSource[] music = Engine.AllComponents.OfType<AudioSource>().Where(s => s.name.StartsWith("music")).ToArray();
        Run("call AudioManager.PlayNumberMusic 2");
        // Track 2 starts on the second source, fading in partway between 0 and the music volume.
        Assert.True(music[1].isPlaying && music[1].volume > 0 && music[1].volume < 0.4f);
        Assert.Equal("Music/CarolOfTheBells", music[1].clip.name);
        Run("wait 1");
        // After a second the fade is done: the new source is at full music volume and the old one
        // has stopped.
        Assert.Equal(0.4f, music[1].volume);
        Assert.False(music[0].isPlaying);

        Run("call AudioManager.onPlayMusicIntro", "wait 1", "call AudioManager.onStopMusic");
        Assert.Equal("Music/Intro", music[0].clip.name);
        // The intro plays on the first source, and onStopMusic stops both sources.
        Assert.False(music[0].isPlaying || music[1].isPlaying);

        Run("call Main.OpenPanelCostsHousing");
        // Opening a panel plays the button click sound.
        Assert.Contains("soundButtonClick", Log);
    }

    [Fact]
    public void J20_AdRequestsReachTheStandInAndStopOnceAdsAreBought()
    {
        // Every load in the admob stub answers onAdFailedToLoad, so the failures reach the
        // handlers' lines in the log text, and the log text stays hidden.
        Run("call AdmobSet.ShowBannerBottom", "call AdmobSet.RemoveBanner", "call AdmobSet.ShowRewardVideo", "call AdmobSet.ShowInterstitial");
        Assert.Contains("Admob: showBannerRelative defaultBanner at bottom", Log);
        Assert.Contains("Admob: removeBanner defaultBanner", Log);
        Assert.Contains("onAdFailedToLoad. handler onRewardedVideoEvent---onAdFailedToLoad", Show("AdmobSet._TextLogs"));
        Assert.Contains("handler onAdmobEvent---onAdFailedToLoad", Show("AdmobSet._TextLogs"));
        Assert.False(Find<AdmobSet>()._TextLogs.gameObject.activeSelf);

        // The interstitial counter is static, and starting it at 9 puts it one step below 10.
        AdmobSet._CounterInterstitial = 9;
        // Waiting alone, even for 29 seconds, leaves the counter at 9.
        Run("wait 29");
        Assert.Equal(9, AdmobSet._CounterInterstitial);
        // After RemoveBanner and two more seconds the counter reaches 10, and ShowInterstitial...
        // is logged after that removeBanner line.
        Run("call AdmobSet.RemoveBanner", "wait 2");
        Assert.Equal(10, AdmobSet._CounterInterstitial);
        Assert.Contains("ShowInterstitial...", Log.Substring(Log.LastIndexOf("removeBanner")));

        // Once the no-ads flag is saved, neither a banner nor an interstitial load reaches the ad
        // service. Only log text after the last removeBanner is checked.
        classProcedures.SaveSafeNoAds();
        Run("call AdmobSet.RemoveBanner", "call AdmobSet.ShowBanner", "call AdmobSet.ShowInterstitial");
        string afterPurchase = Log.Substring(Log.LastIndexOf("removeBanner"));
        Assert.DoesNotContain("showBannerRelative", afterPurchase);
        Assert.DoesNotContain("loadInterstitial", afterPurchase);
    }

    [Fact]
    public void J21_StoreHoldsTheProductsDeclinesAPurchaseAndOnlyATestPurchaseRemovesAds()
    {
        // The store controller sits in a private static field, so reflection reads it.
        var controller = (IStoreController)typeof(InAppManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // The product ids appear in the order they were declared.
        Assert.Equal(new[] { "bomb_100", "moby_dick_20", "kraken_20", "no_ads" }, controller.products.all.Select(p => p.definition.id));

        Run("call InAppManager.BuyProductID no_ads", "call InAppManager.RestorePurchases");
        // A purchase through the store fails with the store's id "gp_no_ads", restoring is not
        // supported here, and the no-ads flag stays off.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'gp_no_ads'", Log);
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", Log);
        Assert.False(classProcedures.CheckSafeNoAds());

        // Giving the no_ads product straight to ProcessPurchase is enough to set the no-ads flag.
        Find<InAppManager>().ProcessPurchase(new PurchaseEventArgs(controller.products.WithID("no_ads")));
        Assert.True(classProcedures.CheckSafeNoAds());
    }

    [Fact]
    public void J22_LogLineIsAppendedToTheRegisteredText()
    {
        // SetStaticLogs makes AdmobSet's log text the target of AddLogs.
        Run("call Logs.SetStaticLogs", "call Logs.AddLogs hello there");
        // A newline is added to the shown text so the check passes whether or not the line is the
        // last one.
        Assert.Contains("hello there\n", Show("AdmobSet._TextLogs") + "\n");
    }

    [Fact]
    public void J23_SceneButtonAsksTheEngineToLoadItsScene()
    {
        // The scene button asks the engine to load the "Budget" scene, and the log shows that
        // request.
        Run("click switch_scenes");
        Assert.Contains("LoadLevel: Budget", Log);
    }

    [Fact]
    public void J24_AnimationEventsClearFlagsAndHideObjects()
    {
        Animator animator = Find<Animator>();
        animator.SetBool("Play", true);
        animator.SetBool("Open", true);
        // Between them the two events leave neither the "Play" flag nor the "Open" flag set.
        Run("call AnimationEvent.CancelAnimation 0", "call AnimationEvent.SetFalseFromNameAnimation Open");
        Assert.False(animator.GetBool("Play") || animator.GetBool("Open"));

        // ParentDeactivation hides the parent object, while Deactivation hides the object itself.
        Run("call AnimationEvent.ParentDeactivation");
        Assert.False(animator.transform.parent.gameObject.activeSelf);
        Run("call AnimationEvent.Deactivation");
        Assert.False(animator.gameObject.activeSelf);
    }

    [Fact]
    public void J25_EveryKeyHasBothLanguagesAndTextsUnderTheComponentFollowTheLanguage()
    {
        // A key counts only with a non-empty EN and RU text. A missing attribute gives a null
        // length, which fails the comparison.
        var texts = XDocument.Load(RepoFile("src/Resources/Localization.xml")).Root.Elements()
            .Where(e => e.Attribute("EN")?.Value.Length > 0 && e.Attribute("RU")?.Value.Length > 0)
            .Select(e => e.Attribute("key").Value).ToHashSet();
        var asked = Directory.GetFiles(Path.GetDirectoryName(RepoFile("src/Main.cs")), "*.cs", SearchOption.AllDirectories)
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "GetText\\(\"([^\"]+)\"\\)").Select(m => m.Groups[1].Value))
            .Concat(Enumerable.Range(1, 7).Select(classProcedures.GetNameTypeTransfer));
        Assert.DoesNotContain(asked, key => !texts.Contains(key));

        // A new Text child under the component starts in English and must follow each language
        // change both ways.
        GameObject child = new GameObject("Header");
        child.transform.SetParent(Find<LocalizationUpdateComponentText>().transform);
        Text header = child.AddComponent<Text>();
        header.text = "Income";
        Run("type Settings._dropdownSelectLanguage 2", "call Settings.SelectLanguage", "call LocalizationUpdateComponentText.UpdateLocalizationText");
        Assert.Equal("Доходы", header.text);
        Run("type Settings._dropdownSelectLanguage 0", "call Settings.SelectLanguage", "call LocalizationUpdateComponentText.UpdateLocalizationText");
        Assert.Equal("Income", header.text);
    }

    [Fact]
    public void J26_AllSavedMonthsAreRead()
    {
        // Both months are read back after the next month is created.
        Run("call Main.NextMonth", "call Main.ClickCreateNextMonth", "call Main.GetAmountDataAll");
        // Sorting on the year followed by the whole label puts months in time order: "12.yyyy"
        // sorts before January of the next year because its key begins with the earlier year.
        Assert.Equal(new[] { Month, NextMonth }, Main._clAmountDataAll.Select(d => classProcedures.GetDateMMYYYY(d._Date)).OrderBy(m => m.Substring(3) + m));
    }

    [Fact]
    public void J27_FieldsAskForTheNumberKeyboard()
    {
        // The deposit field asks for the NumberPad keyboard, while the calculator field asks for
        // NumbersAndPunctuation. Each request carries the field's current text.
        Run("type Main._inputIncomeDeposit 70", "call Main.InputFieldIncomeDepositKeyboard",
            "call AddCalculator[0].SetActive true", "type AddCalculator[0]._InputFieldAddSumm 12", "call AddCalculator[0].InputFieldAddCalculatorKeyboard");
        Assert.Contains("TouchScreenKeyboard.Open NumberPad: 70", Log);
        Assert.Contains("TouchScreenKeyboard.Open NumbersAndPunctuation: 12", Log);
    }
}

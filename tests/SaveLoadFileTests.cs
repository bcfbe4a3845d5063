/*
 * Checks the monthly save file. A month saved under 5 March must load back from a later March day
 * into Main._clAmountData with its amounts, invoices and original date, and RemovedSaved must
 * delete the Saved folder. A file with unreadable content for a month must load as empty data, and
 * a Russian format message must be written to the log.
 */
using System;
using System.IO;
using Xunit;

public class SaveLoadFileTests : DataFolder
{
    [Fact]
    public void SavedMonthLoadsBack()
    {
        var data = new SaveLoadFile.clAmountData();
        data._AmountIncome[1] = 1000;
        data._CostsHousingInvoice.Add(new SaveLoadFile.clInvoice { _amount = 250, _name = "rent" });
        SaveLoadFile.SaveAmountData(new DateTime(2026, 3, 5), data);

        SaveLoadFile.LoadAmountData(new DateTime(2026, 3, 20));

        Assert.Equal(1000, Main._clAmountData._AmountIncome[1]);
        Assert.Equal("rent", Main._clAmountData._CostsHousingInvoice[0]._name);
        Assert.Equal(new DateTime(2026, 3, 5), Main._clAmountData._Date);

        SaveLoadFile.RemovedSaved();
        Assert.False(Directory.Exists(Path.Combine(DataPath, "Saved")));
    }

    [Fact]
    public void CorruptMonthLoadsEmpty()
    {
        Directory.CreateDirectory(Path.Combine(DataPath, "Saved"));
        // The test writes the file under the month.year.bud name that loading 1 March 2026 reads.
        File.WriteAllText(Path.Combine(DataPath, "Saved", "03.2026.bud"), "not a month");

        SaveLoadFile.LoadAmountData(new DateTime(2026, 3, 1));

        Assert.Empty(Main._clAmountData._AmountIncome);
        Assert.Contains("Неправильный формат", Log);
    }
}

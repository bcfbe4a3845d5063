using System;
using System.IO;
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

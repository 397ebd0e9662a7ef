using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    [Fact]
    public void ButtonsAndLevelButtonsSendTheEventsTheirTablesName()
    {
        FireBaseAnalytics analytics = new GameObject("Scene").AddComponent<FireBaseAnalytics>();
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        analytics.Button_Click("cashreward");
        analytics.Button_Click("Play");
        analytics.levelsbuttons(14);
        analytics.levelsbuttons(17);
        analytics.levelsbuttons(20);
        Console.SetOut(console);
        Assert.Equal("Analytics event hero_rewardedbtncash\nAnalytics event hero__levelbtn14\nAnalytics event level_17\n", output.ToString().Replace("\r", ""));
    }
}

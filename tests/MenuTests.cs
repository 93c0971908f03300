using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void SplashLoadsTheAdsInAwakeAndTheMainMenuAfterTwoSecondsOfScaledTime()
    {
        new GameObject("UISplashScreen").AddComponent<UISplashScreen>();
        Engine.Frame(0);
        Assert.Contains("Ads: load", output.ToString());
        Engine.Frame(1.5f);
        Time.timeScale = 0.5f;
        Engine.Frame(0.8f);
        Assert.Null(loaded);
        Engine.Frame(0.4f);
        Assert.Equal("UIMainMenu", loaded);
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // A fresh start through the example's own start and level builder, up to the first drawn frame of the menu.
    static void Begin(params (string key, int value)[] prefs)
    {
        Host.Clear();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Levels.Start();
        // Start only queues level 1, so the first frame returns 1, and the second frame is the
        // menu's first drawing.
        Assert.Equal(1, Host.Frame());
        Host.Frame();
    }

    // Clicks at a rect of the scripts' 480 x 320 layout, scaled by 2 to the screen.
    static int? Click(int x, int y) => Host.Frame(new Vector2(x * 2 + 1, y * 2 + 1));

    /// <summary>
    /// Readout lines start with the control kind and then the style name, so field 1 is the style.
    /// </summary>
    static bool Drawn(string style) => Host.Readout.Any(l => l.Split(' ')[1] == style);

    static BrainScript Brain => (BrainScript)Object.FindObjectOfType(typeof(BrainScript));

    [Fact]
    public void LanguageButtonsSwitchTheMenuAndAreSavedForOtherScreens()
    {
        Begin();
        Click(442, 290);
        Assert.Equal(1, PlayerPrefs.GetInt("lang"));
        // The language change shows only on the frame after the click.
        Host.Frame();
        Assert.True(Drawn("stylerus") && Drawn("style2rus") && !Drawn("style2"));
        Click(402, 290);
        Assert.Equal(0, PlayerPrefs.GetInt("lang"));
        Click(442, 290);
        Host.Frame();
        Click(375, 114);
        Host.Frame();
        Assert.True(Drawn("fonrus") && Drawn("backrus") && !Drawn("fon"));
    }

    [Fact]
    public void PlayLoadsTheCarGridAndQuitMarksTheGameQuitting()
    {
        Begin();
        Assert.Equal(2, Click(299, 113));
        Assert.NotNull(Object.FindObjectOfType(typeof(CarSelection)));
        Begin();
        Click(5, 295);
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void SettingsSetQualityControlsAndVolume()
    {
        Begin();
        Click(358, 149);
        Click(125, 190);
        Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("quality"));
        Click(246, 131);
        Assert.Equal(1, PlayerPrefs.GetInt("controlltype"));
        // Integer 490 / 4 is 122, so the click lands 122 pixels into a slider drawn from pixel 250
        // with width 490; for a 0-to-1 range that gives 0.249, which two-digit precision accepts
        // as 0.25.
        Host.Frame(new Vector2(250 + 490 / 4, 560));
        Assert.Equal(0.25f, AudioListener.volume, 2);
        Click(15, 289);
        Host.Frame();
        Assert.True(Drawn("style2") && !Drawn("fon2"));

        Begin(("quality", 1), ("lang", 1));
        Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
        Click(384, 152);
        Click(280, 131);
        Assert.Equal(1, PlayerPrefs.GetInt("controlltype"));
    }

    [Fact]
    public void CarGridSellsOnlyWhatTheMoneyReaches()
    {
        Begin();
        Click(299, 113);
        Host.Frame();
        Assert.Contains("Box money 420,550 1000x100 \"0\"", Host.Readout);
        // Null: too little money loads no level.
        Assert.Null(Click(128, 117));
        Host.Frame();
        Assert.True(Drawn("noten") && !Drawn("car1"));
        Host.Frame(new Vector2(5, 5));
        Host.Frame();
        Assert.True(Drawn("car1"));
        Assert.Equal(3, Click(15, 117));
        Assert.Equal(1, Brain.selectedPlayerCar);

        Begin(("money", 20));
        Click(299, 113);
        Host.Frame();
        // Set directly on the Brain; the test expects it to be 0 after the purchase.
        Brain.token = 5;
        Assert.Equal(3, Click(128, 117));
        Assert.Equal((2, 0), (Brain.selectedPlayerCar, Brain.token));

        Begin();
        Click(299, 113);
        Assert.Equal(1, Click(15, 289));
    }

    [Fact]
    public void PreviewSwapsTheCarAndNextLoadsTheRace()
    {
        Begin(("money", 20));
        Click(299, 113);
        Click(128, 117);
        Assert.Equal(new[] { "Brain", "CarList", "Car2" }, Host.Objects);
        Click(350, 10);
        Assert.Equal(new[] { "Brain", "CarList", "Car1" }, Host.Objects);
        Assert.Equal(1, Brain.selectedPlayerCar);
        // The load drops CarList and its car copy; the lamps are inactive and so are not listed.
        Assert.Equal(4, Click(370, 280));
        Assert.True(Drawn("sloadscr"));
        Assert.Equal(new[] { "Brain", "Car" }, Host.Objects);

        Begin();
        Click(299, 113);
        Click(15, 117);
        Assert.Equal(1, Click(10, 280));
    }

    [Fact]
    public void BrainShowsSavedMoneyAndStarsAndOutlivesLevelLoads()
    {
        Begin(("money", 70), ("star1", 3), ("star10", 2));
        var brain = Brain;
        Assert.Equal((70, 3, 2), (brain.MoneyCount, brain.starr1, brain.starr10));
        Click(299, 113);
        Assert.Same(brain, Brain);
    }

    [Fact]
    public void BrakeLightsShineOnlyWhileSpaceIsHeld()
    {
        Begin();
        Click(299, 113);
        Click(15, 117);
        Click(370, 280);
        Host.Hold(KeyCode.Space);
        Host.Frame();
        // The lamps are listed only while they are active.
        Assert.Equal(new[] { "Brain", "Car", "Lamp1", "Lamp2" }, Host.Objects);
        Host.Release(KeyCode.Space);
        Host.Frame();
        Assert.Equal(new[] { "Brain", "Car" }, Host.Objects);
    }
}

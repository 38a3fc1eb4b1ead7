using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene that the start builds through the engine stand-in's player loop.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test. Register
    /// only overwrites dictionary entries, so calling it again does no harm.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Advertisement.shown = 0;
    }

    /// <summary>
    /// First throws if no object has the name, and GetComponent gives null if the object lacks a T.
    /// </summary>
    static T Find<T>(string name) => PlayerLoop.objects.First(o => o.name == name).GetComponent<T>();

    [Fact]
    public void SplashLoadsMainMenuAfterPointTwoSeconds()
    {
        PlayerLoop.LoadScene("Splash");
        // After one 0.1 s frame the scene is still Splash. The load requested during the second
        // frame happens at that frame's end.
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal("Splash", Application.loadedLevelName);
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuShowsAnAdSwitchesPanelsOpensTheStoreQuitsAndLoadsLevels()
    {
        // While no ad is ready, the menu's first frame must show none. Reloading the scene then
        // clears the started set, so Start runs again.
        Advertisement.ready = false;
        PlayerLoop.LoadScene("MainMenu");
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(0, Advertisement.shown);
        Advertisement.ready = true;
        PlayerLoop.LoadScene("MainMenu");
        var menu = Find<MenuEvents>("MenuEvents");
        string[] panels = { "MainPanel", "SettingsPanel", "HowToPlayPanel", "ExitPanel" };
        void Expect(int panel)
        {
            PlayerLoop.RunFrame(0.1f);
            // Expect runs one frame and then wants only the given panel active; Expect(2), for
            // example, wants only HowToPlayPanel.
            Assert.Equal(panels.Select((_, i) => i == panel), panels.Select(p => Find<Transform>(p).gameObject.activeSelf));
        }
        Expect(0);
        Assert.Equal(1, Advertisement.shown);
        // "soundOn" and an unknown name must leave the settings panel showing.
        foreach (var (name, panel) in new[] { ("setting", 1), ("soundOn", 1), ("unknown", 1), ("howtoplay", 2), ("main_back", 0), ("exit", 3) })
        {
            menu.events(name);
            Expect(panel);
        }
        // Escape, held for a single frame, leads from the exit panel back to the main panel.
        Input.held.Add(KeyCode.Escape);
        PlayerLoop.RunFrame(0.1f);
        Expect(0);
        menu.events("exit");
        Expect(3);
        // Output is captured to catch the OpenURL line, and the console is restored before the
        // assertions.
        var stdout = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        menu.events("moregames");
        menu.events("main_back2");
        Console.SetOut(stdout);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", output.ToString());
        Assert.True(Application.quit);
        Expect(0);
        menu.events("levelSelection");
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsStepAndWrapBothWaysAreSavedShownAndReadBack()
    {
        // Transmission has no saved value, so it reads 0, while steering and units start at 1.
        PlayerPrefs.SetInt("steering_controls", 1);
        PlayerPrefs.SetInt("units_text", 1);
        PlayerLoop.LoadScene("MainMenu");
        var menu = Find<MenuEvents>("MenuEvents");
        void Expect(int steer, int transmission, int units)
        {
            PlayerLoop.RunFrame(0.1f);
            Assert.Equal(new[] { steer == 0, steer == 1 }, new[] { "SteeringWheel", "SteeringButtons" }.Select(c => Find<Transform>(c).gameObject.activeSelf));
            Assert.Equal(new[] { "Auto", "Manual" }[transmission], Find<Text>("TransmissionText").text);
            Assert.Equal(new[] { "KMH", "MPH" }[units], Find<Text>("UnitsText").text);
            Assert.Equal(new[] { "KMH", "MPH" }[units], Find<Text>("UpperPanelUnits").text);
            Assert.Equal((steer, transmission, units), (PlayerPrefs.GetInt("steering_controls"), PlayerPrefs.GetInt("transmission_text"), PlayerPrefs.GetInt("units_text")));
        }
        Expect(1, 0, 1);
        // Each setting has two values, so a step either way wraps: steering 1 goes right to 0,
        // transmission 0 goes left to 1, units 1 goes right to 0, and the opposite steps give (1,
        // 0, 1) again.
        menu.settings("steer_right");
        menu.settings("trans_left");
        menu.settings("units_right");
        Expect(0, 1, 0);
        menu.settings("steer_left");
        menu.settings("trans_right");
        menu.settings("units_left");
        Expect(1, 0, 1);
    }

    [Fact]
    public void LevelsOpenUpToTheSavedProgressAndButtonsLoadScenes()
    {
        void Expect(int open)
        {
            PlayerLoop.RunFrame(0.1f);
            for (int i = 1; i <= 5; i++)
            {
                // Level i counts as open when i <= open: its button is interactable and its lock
                // image is disabled.
                Assert.Equal(i <= open, Find<Button>("Level" + i).interactable);
                Assert.Equal(i > open, Find<Transform>("Level" + i).GetChild(0).GetComponent<Image>().enabled);
            }
        }
        // This is set to true to show that loading LevelSelection resets it.
        GameOver.is_success = true;
        PlayerLoop.LoadScene("LevelSelection");
        Expect(1);
        Assert.False(GameOver.is_success);
        Find<LevelSelection>("LevelSelection").BackBtn();
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // A saved "levels" of 2 opens three levels, and with no saved value one level is open.
        PlayerPrefs.SetInt("levels", 2);
        PlayerLoop.LoadScene("LevelSelection");
        Expect(3);
        // ButtonClick(1) records index 1, and busSelection loads at the end of the next frame.
        Find<LevelSelection>("LevelSelection").ButtonClick(1);
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(1, LevelSelection.level_index);
        Assert.Equal("busSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingShowsOneInterstitialRequestsTheNextAndLoadsLevelOneAfterTwoSeconds()
    {
        // The constructor does not reset this counter, so the test clears it here.
        InterstitialClient.Shown = 0;
        PlayerLoop.LoadScene("Loading");
        var admob = Find<GoogleMobileAdsDemoScript>("AdMob");
        // After the first second there is still no ad and no load. After the second, one
        // interstitial has shown and scene "1" is loaded.
        PlayerLoop.RunFrame(1);
        Assert.Equal((0, "Loading"), (InterstitialClient.Shown, Application.loadedLevelName));
        PlayerLoop.RunFrame(1);
        Assert.Equal((1, "1"), (InterstitialClient.Shown, Application.loadedLevelName));
        PlayerLoop.RunFrame(1);
        // The extra frame lets the next requested ad arrive. The first call shows it and clears
        // loaded, so the second call shows nothing and the count stops at 2.
        admob.ShowInterstitial();
        admob.ShowInterstitial();
        Assert.Equal(2, InterstitialClient.Shown);
    }

    [Fact]
    public void CanvasScalerGrowsFromZeroByATenthOfTheGapAFrame()
    {
        PlayerLoop.LoadScene("MainMenu");
        var scaler = Find<CanvasScaler>("Canvas");
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal((80f, 48f), (scaler.referenceResolution.x, scaler.referenceResolution.y));
        PlayerLoop.RunFrame(0.1f);
        // The second frame gives 80 + (800 - 80) * 0.1 = 152.
        Assert.Equal(152f, scaler.referenceResolution.x, 3);
    }

    [Fact]
    public void RacePedalMovesTowardPressedOrReleasedAndResetsOnLoad()
    {
        PlayerLoop.LoadScene("1");
        PlayerLoop.RunFrame(0.1f);
        var pedal = Find<RaceBreakEvents>("RacePedal");
        // Pressing moves race a tenth of the way toward 1: 0 to 0.1, then 0.1 + 0.9 * 0.1 = 0.19.
        // Releasing moves it a tenth toward 0: 0.19 - 0.019 = 0.171.
        pedal.RacePressed();
        Assert.Equal(0.1f, RaceBreakEvents.race, 5);
        pedal.RacePressed();
        Assert.Equal(0.19f, RaceBreakEvents.race, 5);
        pedal.RaceNotPressed();
        Assert.Equal(0.171f, RaceBreakEvents.race, 5);
        // race is static, so reloading scene "1" must bring it back to 0.
        PlayerLoop.LoadScene("1");
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(0f, RaceBreakEvents.race);
    }
}

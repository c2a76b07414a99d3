using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using TMPro;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each job of ../shared/JOBS.md, sending the scripts their messages as the player does.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // The first access loads playerprefs.txt if it exists, and Clear runs after that load, so
        // every test starts with no keys at all.
        PlayerPrefs.DeleteAll();
        // The quit-button test sets this flag, and a later run of the player would otherwise end
        // its loop before reading any input.
        Application.quitting = false;
        Console.SetOut(output);
    }

    /// <summary>
    /// The key is cleared after one Update so that later Updates, which compare against keyDown, do
    /// not see it pressed again.
    /// </summary>
    static void Press(MonoBehaviour script, KeyCode key)
    {
        Input.keyDown = key;
        script.SendMessage("Update");
        Input.keyDown = null;
    }

    /// <summary>
    /// The capture stops at " Sekunden", and because . never matches a newline it stays on the line
    /// that holds the prefix.
    /// </summary>
    double LoggedSeconds(string before) => double.Parse(Regex.Match(output.ToString(), before + "(.+) Sekunden").Groups[1].Value);

    /// <summary>
    /// GameEndTime is kept as a tick count, so this turns it back into a point in time.
    /// </summary>
    static DateTime SavedEndTime() => new DateTime(long.Parse(PlayerPrefs.GetString("GameEndTime")));

    [Fact]
    public void GameTimerStartsOnStartAndOnRAndOnEscapeLogsTheSecondsLeftOfTen()
    {
        var timer = new GameTimer();
        timer.SendMessage("Start");
        timer.SendMessage("Update");
        Press(timer, KeyCode.R);
        Press(timer, KeyCode.Escape);

        // Start and R each log a start, while the plain Update without a key does not, so exactly
        // two are expected; \s+ spans the line break between the two log lines.
        Assert.Equal(2, Regex.Matches(output.ToString(), "Spiel gestartet\\s+Spiel endet um: ").Count);
        Assert.Contains("Spiel beendet", output.ToString());
        Assert.InRange(LoggedSeconds("Zeitraum zwischen Ende und erneutem Start: "), 9, 10);
    }

    [Fact]
    public void MenuButtonsLoadBuildIndexOneThenZero()
    {
        var menu = new Menü();
        menu.gameplay();
        menu.gamemenü();

        // Exact equality also proves that nothing else was written.
        Assert.Equal("Szene geladen: 1" + Environment.NewLine + "Szene geladen: 0" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void LöschenallesDeletesEverySavedKey()
    {
        PlayerPrefs.SetString("LastTime", DateTime.Now.ToString());
        PlayerPrefs.SetString("GameEndTime", DateTime.Now.Ticks.ToString());
        PlayerPrefs.SetInt("WheatCount", 3);
        new Menü().löschenalles();

        Assert.False(PlayerPrefs.HasKey("LastTime") || PlayerPrefs.HasKey("GameEndTime") || PlayerPrefs.HasKey("WheatCount"));
    }

    [Fact]
    public void TimeManagerShowsTheWholeHoursSinceTheSavedQuitAndSavesTheQuit()
    {
        PlayerPrefs.SetString("LastTime", DateTime.Now.AddHours(-26).AddMinutes(-5).ToString());
        var timeManager = new TimeManager();
        timeManager.SendMessage("Start");
        timeManager.SendMessage("OnGUI");
        // Seconds are not checked, because some time passes between saving the value and Start.
        Assert.Contains("Vergangene Zeit: 26 Stunden, 5 Minuten, ", output.ToString());

        timeManager.SendMessage("OnApplicationQuit");
        // The saved string keeps whole seconds only, so the parsed time can lie up to a second
        // before the save. That is why the window is two seconds wide.
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("LastTime")), DateTime.Now.AddSeconds(-2), DateTime.Now);
    }

    [Fact]
    public void WheatFieldHarvestsAtOnceThenOneMoreEachHarvestAndSavesTheCount()
    {
        var field = new WheatField { harvestText = new TMP_Text() };
        field.SendMessage("Start");
        Assert.True(SpinWait.SpinUntil(() => field.harvestText.text != null, 2000));
        Assert.Equal("Ernte: 1 Säcke Weizen", field.harvestText.text);

        field.SendMessage("HarvestWheat");
        field.CancelInvoke("HarvestWheat");
        Assert.Equal("Ernte: 2 Säcke Weizen", field.harvestText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("WheatCount", 0));
    }

    [Theory]
    [InlineData(62, 10)] // 10.33 sacks
    [InlineData(64, 11)] // 10.67 sacks
    public void WheatFieldAddsTheSecondsSinceTheSavedQuitDividedBySixToTheNearest(int seconds, int sacks)
    {
        PlayerPrefs.SetString("GameEndTime", DateTime.Now.AddSeconds(-seconds).Ticks.ToString());
        PlayerPrefs.SetInt("WheatCount", 5);
        var field = new WheatField { harvestText = new TMP_Text() };
        field.SendMessage("Start");
        Assert.True(SpinWait.SpinUntil(() => field.harvestText.text != null, 2000));
        field.CancelInvoke("HarvestWheat");
        Assert.Equal("Ernte: " + (5 + sacks) + " Säcke Weizen", field.harvestText.text);

        field.SendMessage("OnApplicationQuit");
        Assert.InRange(SavedEndTime(), DateTime.Now.AddSeconds(-1), DateTime.Now);
    }

    [Fact]
    public void LöschenDeletesTheSavedKeysAndKeepsOneRepeatingHarvestFromZero()
    {
        PlayerPrefs.SetString("GameEndTime", DateTime.Now.Ticks.ToString());
        PlayerPrefs.SetInt("WheatCount", 5);
        var field = new WheatField { harvestText = new TMP_Text() };
        field.SendMessage("Start");
        Assert.True(SpinWait.SpinUntil(() => field.harvestText.text != null, 2000));
        field.SendMessage("löschen");

        Assert.Contains("PlayerPrefs wurden gelöscht!", output.ToString());
        Assert.False(PlayerPrefs.HasKey("GameEndTime"));
        // The harvest restarts without the old timer staying alive.
        Assert.Single(field.invokes);
        Assert.True(SpinWait.SpinUntil(() => field.harvestText.text == "Ernte: 1 Säcke Weizen", 2000));
        Assert.Equal(1, PlayerPrefs.GetInt("WheatCount", 0));
        // The timer would keep harvesting into later tests otherwise.
        field.CancelInvoke("HarvestWheat");
    }

    [Fact]
    public void ZeitdifferenzLogsTheSecondsSinceTheSavedQuitAndSavesTheQuit()
    {
        PlayerPrefs.SetString("GameEndTime", DateTime.Now.AddSeconds(-30).Ticks.ToString());
        var zeitdifferenz = new Zeitdifferenz();
        zeitdifferenz.SendMessage("Start");
        Assert.InRange(LoggedSeconds("Vergangene Zeit seit dem letzten Beenden: "), 30, 31);

        zeitdifferenz.SendMessage("OnApplicationQuit");
        Assert.InRange(SavedEndTime(), DateTime.Now.AddSeconds(-1), DateTime.Now);
    }

    [Fact]
    public void QuitButtonEndsAFirstRunOfThePlayerAndEveryScriptSavesItsQuit()
    {
        // spielende ends the loop. The loop checks quitting before reading the next line, so R is
        // never read.
        Console.SetIn(new StringReader("spielende\nR\n"));
        // This is the player's top-level code, in the assembly that holds ende.
        typeof(ende).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        Assert.True(SpinWait.SpinUntil(() => output.ToString().Contains("Ernte: 1 Säcke Weizen"), 2000));

        var shown = output.ToString();
        // With no saved LastTime, the elapsed time shown is zero.
        Assert.Contains("Vergangene Zeit: 0 Stunden, 0 Minuten, 0 Sekunden", shown);
        Assert.DoesNotContain("seit dem letzten Beenden", shown);
        Assert.Contains("Spiel beendet", shown);
        Assert.Single(Regex.Matches(shown, "Spiel gestartet")); // the R after the quit is never played
        Assert.True(PlayerPrefs.HasKey("LastTime") && PlayerPrefs.HasKey("GameEndTime"));
    }
}

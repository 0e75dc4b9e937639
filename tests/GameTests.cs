/*
 * Plays whole rounds through the scene. Load seeds the saved record in PlayerPrefs, registers the
 * builder and enters through the menu, and Click presses the button by its label. The tests check
 * wins, record saving, wrong picks, the timer, the startup record text and the host increment.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameTests
{
    private static GameManager Load(string recordTime, int recordValue, params string[] args)
    {
        // The prefs are seeded before loading because Start shows the saved record.
        PlayerPrefs.SetString("recordTime", recordTime);
        PlayerPrefs.SetInt("recordValue", recordValue);
        GameScene.Register(args);
        new Menu().ToGame();
        return GameScene.game;
    }

    private static void Click(int number)
    {
        // First throws when no label shows the number, which fails the test.
        GameScene.buttons.First(button => button.label.text == number.ToString()).OnClick();
    }

    [Fact]
    public void RightPickEachTurnWinsAtIncrementTimes111()
    {
        GameManager game = Load("00:00:000", 0);
        Assert.Equal("0 + 8 = ?", game.sumText.text);
        bool shuffled = false;
        // With the default increment of 8, the right pick is sum + 8, and the round is won after
        // 111 right picks at 888.
        for (int sum = 0; !game.gameOverPanel.activeSelf; sum += 8)
        {
            // The board always holds sum + 1 to sum + 16; for example, at sum 8 it holds 9 to 24.
            Assert.Equal(Enumerable.Range(sum + 1, 16), GameScene.buttons.Select(button => button.Number).Order());
            // The board counts as shuffled once any turn's first button is not the lowest number.
            shuffled |= GameScene.buttons[0].Number != sum + 1;
            Click(sum + 8);
        }
        Assert.True(shuffled);
        Assert.Equal("You won!", game.title.text);
        Assert.EndsWith("\n888", game.panelRecord.text);
        Assert.Equal(888, PlayerPrefs.GetInt("recordValue", 0));
    }

    [Fact]
    public void WinKeepsAFasterRecordAndReplacesAnUnreadableOne()
    {
        // A stored time of 00:00:000 beats any real round, so 999 stays; the second time is
        // replaced by 888.
        foreach ((string recordTime, int expected) in new[] { ("00:00:000", 999), ("75:00:000", 888) })
        {
            GameManager game = Load(recordTime, 999);
            for (int sum = 0; !game.gameOverPanel.activeSelf; sum += 8)
            {
                Click(sum + 8);
            }
            Assert.Equal(expected, PlayerPrefs.GetInt("recordValue", 0));
        }
    }

    [Fact]
    public void WrongPickEndsTheRoundAndSavesOnlyAHigherScore()
    {
        // At sum 16 the score of 16 loses to the record of 100, so the old record and its time
        // stay; at sum 872 the score of 872 beats 0 and is saved.
        foreach ((int recordValue, int sum, int expected) in new[] { (100, 16, 100), (0, 872, 872) })
        {
            GameManager game = Load("05:00:000", recordValue);
            for (int number = 8; number <= sum; number += 8)
            {
                Click(number);
            }
            // sum + 16 is on the board but is not sum + 8, so it is a wrong pick.
            Click(sum + 16);
            Assert.Equal("Game Over", game.title.text);
            Assert.EndsWith("\n" + expected, game.panelRecord.text);
            Assert.Equal(recordValue == expected, game.panelRecord.text.Contains("05:00:000"));
        }
    }

    [Fact]
    public void TimerRunsFromTheFirstPressUntilTheRoundEnds()
    {
        GameManager game = Load("00:00:000", 0);
        game.SendMessage("Update");
        Assert.Equal("00:00:000", game.timerText.text);
        Click(8);
        // The sleep makes the elapsed time nonzero.
        Thread.Sleep(20);
        game.SendMessage("Update");
        Assert.Matches(@"^00:\d\d:\d{3}$", game.timerText.text);
        Assert.NotEqual("00:00:000", game.timerText.text);
        // At sum 8 the right pick is 16, so 9 ends the round and the timer freezes.
        Click(9);
        string stopped = game.timerText.text;
        Thread.Sleep(20);
        game.SendMessage("Update");
        Assert.Equal(stopped, game.timerText.text);
    }

    [Fact]
    public void StartShowsTheSavedRecord()
    {
        Assert.Equal("Record:\n01:02:003\n42", Load("01:02:003", 42).record.text);
    }

    [Fact]
    public void MenuLoadsTheGameSceneWithTheHostsIncrement()
    {
        Assert.Equal("0 + 4 = ?", Load("00:00:000", 0, "4").sumText.text);
    }

    [Fact]
    public void NotificationPermissionKeepsThePluginCodes()
    {
        // The casts pin the enum values to the plugin codes 0, 1 and 2.
        Assert.Equal(new[] { 0, 1, 2 }, new[] { OSNotificationPermission.NotDetermined, OSNotificationPermission.Denied, OSNotificationPermission.Authorized }.Select(permission => (int)permission));
    }
}

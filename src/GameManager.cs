/*
 * Runs a counting game in which the player keeps adding a fixed increment to a running sum by
 * picking the button that shows the next total. Start lays out the first numbers and shows the
 * stored record. Each press then either advances the sum and reshuffles, wins at increment × 111,
 * or ends the game. Records persist in the PlayerPrefs keys recordTime and recordValue.
 */
using System;
using UnityEngine;
using TMPro;

public class GameManager : MonoBehaviour
{
    public Button[] buttons;
    public static GameManager instance;
    public TextMeshProUGUI timerText;
    public TextMeshProUGUI sumText;
    public TextMeshProUGUI record;
    private int sum = 0;
    private DateTime startTime;
    private bool gameOver = false;
    public GameObject gameOverPanel;
    public TextMeshProUGUI title;
    public TextMeshProUGUI panelRecord;
    /// <summary>
    /// The timer starts on the first press rather than at scene start, so Update shows nothing
    /// until then.
    /// </summary>
    private bool firstPress = true;
    [Range(2, 16)]
    public int increment = 8;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        GenerateNumbers();
        record.text = "Record:\n" + PlayerPrefs.GetString("recordTime", "00:00:000") + "\n" + PlayerPrefs.GetInt("recordValue", 0);
    }
    void Update()
    {
        if (!firstPress && !gameOver)
        {
            TimeSpan span = DateTime.Now.Subtract(startTime);
            // Minutes come from TotalMinutes, so they keep counting past 59.
            timerText.text = String.Format("{0:00}:{1:00}:{2:000}", (int)span.TotalMinutes, span.Seconds, span.Milliseconds);
        }
    }
    public void ButtonHasBeenPressed(int num)
    {
        if (firstPress)
        {
            startTime = DateTime.Now;
            firstPress = false;
        }
        // A win needs the correct press to land exactly on increment × 111. With increment 8 that
        // is 888, reached after 111 correct presses.
        if (num == increment * 111 && sum + increment == num)
        {
            gameOver = true;
            bool newRecord = false;
            TimeSpan span = DateTime.Now.Subtract(startTime);

            // A stored time that fails to parse with this pattern counts as beaten, so the win is
            // saved.
            if (TimeSpan.TryParseExact(PlayerPrefs.GetString("recordTime", "00:00:000"), @"mm\:ss\:fff", null, out TimeSpan result))
            {
                // With the default 00:00:000 the time test is always false, so only a higher value
                // can set a record.
                if (result > span || PlayerPrefs.GetInt("recordValue", 0) < num)
                {
                    newRecord = true;
                }
            }
            else
            {
                newRecord = true;
            }
            if (newRecord)
            {
                PlayerPrefs.SetString("recordTime", String.Format("{0:00}:{1:00}:{2:000}", (int)span.TotalMinutes, span.Seconds, span.Milliseconds));
                PlayerPrefs.SetInt("recordValue", num);
                PlayerPrefs.Save();
                Debug.Log("saved for better time");
            }
            GameOverUI(true);
        }
        else if (sum + increment == num)
        {
            sum += increment;
            GenerateNumbers();
        }
        else
        {
            gameOver = true;
            int currentRecord = PlayerPrefs.GetInt("recordValue", 0);
            // A loss compares only the sum reached, but the elapsed time is saved alongside it.
            if (currentRecord < sum)
            {
                TimeSpan span = DateTime.Now.Subtract(startTime);
                PlayerPrefs.SetString("recordTime", String.Format("{0:00}:{1:00}:{2:000}", (int)span.TotalMinutes, span.Seconds, span.Milliseconds));
                PlayerPrefs.SetInt("recordValue", sum);
                PlayerPrefs.Save();
                Debug.Log("saved for better score");
            }
            GameOverUI(false);
        }
    }
    private void GenerateNumbers()
    {
        sumText.text = sum + " + " + increment + " = ?";
        ShuffleButtons(buttons);
        for (int i = 0; i < buttons.Length; i++)
        {
            // Numbers are assigned in order over the shuffled array, so the answer sits at index
            // increment - 1. For example, with sum 16 and increment 8 the buttons get 17 onward
            // and 24 lands on the eighth.
            buttons[i].Number = sum + 1 + i;
        }
    }
    void ShuffleButtons(Button[] btns)
    {
        for (int i = 0; i < btns.Length; i++)
        {
            Button tempButton = btns[i];
            // The int overload excludes the upper bound, so each slot swaps with itself or a later
            // slot.
            int randomIndex = UnityEngine.Random.Range(i, btns.Length);
            btns[i] = btns[randomIndex];
            btns[randomIndex] = tempButton;
        }
    }
    void GameOverUI(bool won)
    {
        gameOverPanel.SetActive(true);
        panelRecord.text = "Record:\n" + PlayerPrefs.GetString("recordTime", "00:00:000") + "\n" + PlayerPrefs.GetInt("recordValue", 0);
        if (won)
        {
            title.text = "You won!";
        }
        else
        {
            title.text = "Game Over";
        }
    }
}

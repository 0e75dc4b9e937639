/*
 * Runs the game as a console loop. It registers a builder for the "Game" scene and enters that
 * scene through the menu. It then prints the sum, the timer and a four-by-four grid of button
 * labels, reads a label, clicks the matching button and runs one Update, repeating until the
 * game-over panel is active. End of input quits at either prompt.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Register must come before ToGame so the "Game" scene has a builder; the command-line args pass
// through to it.
GameScene.Register(args);
Console.WriteLine("Press Enter to play");
if (Console.ReadLine() == null)
{
    return;
}
new Menu().ToGame();
GameManager game = GameScene.game;
Console.WriteLine(game.record.text);
while (!game.gameOverPanel.activeSelf)
{
    Console.WriteLine(game.sumText.text + "    " + game.timerText.text);
    // Each row prints four buttons, so the 16 buttons make four lines; for example, row 4 prints
    // buttons 4 to 7.
    for (int row = 0; row < GameScene.buttons.Length; row += 4)
    {
        Console.WriteLine(string.Join("\t", GameScene.buttons.Skip(row).Take(4).Select(button => button.label.text)));
    }
    string line = Console.ReadLine();
    if (line == null)
    {
        return;
    }
    Button pressed = GameScene.buttons.FirstOrDefault(button => button.label.text == line);
    if (pressed == null)
    {
        Console.WriteLine("No button shows " + line);
        continue;
    }
    pressed.OnClick();
    // One Update per input refreshes the timer text before the next print.
    game.SendMessage("Update");
}
Console.WriteLine(game.title.text);
Console.WriteLine(game.panelRecord.text);

public static class GameScene
{
    public static GameManager game;
    public static Button[] buttons;

    public static void Register(string[] args)
    {
        // The closure captures args, and each LoadScene("Game") runs Build again with fresh
        // buttons and a fresh game.
        SceneManager.buildSettings["Game"] = () => Build(args);
    }

    private static void Build(string[] args)
    {
        // Labels stay empty until something sets a button's Number.
        buttons = Enumerable.Range(0, 16).Select(i => new Button { label = new TextMeshProUGUI() }).ToArray();
        game = new GameManager
        {
            buttons = buttons.ToArray(),
            timerText = new TextMeshProUGUI { text = "00:00:000" },
            sumText = new TextMeshProUGUI(),
            record = new TextMeshProUGUI(),
            gameOverPanel = new GameObject(),
            title = new TextMeshProUGUI(),
            panelRecord = new TextMeshProUGUI()
        };
        // The panel starts hidden because the loop and the tests treat its activation as the end
        // of the round.
        game.gameOverPanel.SetActive(false);
        if (args.Length > 0)
        {
            // A first argument of "4" makes the first sum "0 + 4 = ?".
            game.increment = int.Parse(args[0]);
        }
        // Awake then Start, in engine order, only after every field is set.
        game.SendMessage("Awake");
        game.SendMessage("Start");
    }
}

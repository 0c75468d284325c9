/*
 * Exercises the game through Play's text commands and checks the printed screen. Stones are
 * numbered from the bottom row up, left to right, so on the default 4 by 4 board stone 0 is the
 * first character of the last Board line, and stone 5 is the second character of the line above
 * it. Some single-player tests set a position directly with Position and then call the computer's
 * ChooseTheMove. The two-player tests alternate clicks, Y for the first player and R for the
 * second, and lower-case letters mark stones that have already scored.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Counts one letter over every board line; lower-case scored stones are not counted.
    /// </summary>
    static int Count(char piece)
    {
        return string.Concat(Play.Board()).Count(c => c == piece);
    }

    // paints the single-player board, stone 0 first, and tells Check which stones are free
    static AImoves Position(string stones)
    {
        Check check = Play.Find<Check>("GameManager");
        // Cleared first, so only stones marked '.' in the string are free; stones past the
        // string's end keep their colour but are not free.
        check.Aviavailables.Clear();
        for (int i = 0; i < stones.Length; i++)
        {
            // Any letter other than Y or R paints the stone white, but only '.' also adds it to
            // the free list.
            Play.Find<SpriteRenderer>(i.ToString()).color = stones[i] == 'Y' ? MenuSittings.Player1Color : stones[i] == 'R' ? MenuSittings.Player2Color : Color.white;
            if (stones[i] == '.') check.Aviavailables.Add(i);
        }
        return Play.Find<AImoves>("GameManager");
    }

    [Fact]
    public void A_click_takes_a_free_stone_and_the_computer_answers()
    {
        Play.Menu("press Single");
        Assert.Equal("Computer", Play.Text("Player2Name"));
        int computer = Count('R');
        // The computer may already hold stones, so its count and the first white stone among 0 to
        // 15 are read rather than assumed.
        string free = Enumerable.Range(0, 16).Select(i => i.ToString()).First(i => Play.Find<SpriteRenderer>(i).color == Color.white);
        Play.Do("click " + free);
        Assert.Equal(MenuSittings.Player1Color, Play.Find<SpriteRenderer>(free).color);
        Assert.Equal(1, Count('Y'));
        Assert.Equal(computer + 1, Count('R'));
        string screen = Program.Show();
        // Clicking a stone that is already taken must leave the whole screen unchanged, including
        // whose turn it is.
        Play.Do("click " + free);
        Assert.Equal(screen, Program.Show());
    }

    [Fact]
    public void The_computer_attacks_then_fills_between_then_defends()
    {
        Play.Menu("press Single");
        // Red holds 5 and 6, and 4 begins that second row, so 4 completes the computer's own
        // three; the move must be 4 rather than 2, which would only block the yellow pair.
        Position("YY...RR.........").ChooseTheMove();
        Assert.Equal(MenuSittings.Player2Color, Play.Find<SpriteRenderer>("4").color);
        // Yellow holds 0 and 2 with 1 free between them, and the computer fills that gap.
        Position("Y.Y.............").ChooseTheMove();
        Assert.Equal(MenuSittings.Player2Color, Play.Find<SpriteRenderer>("1").color);
        // Yellow holds 0 and 1, and the computer takes 2, the next stone of that row.
        Position("YY..............").ChooseTheMove();
        Assert.Equal(MenuSittings.Player2Color, Play.Find<SpriteRenderer>("2").color);
    }

    [Fact]
    public void The_computer_winning_shows_LOST_and_R_restarts()
    {
        Play.Menu("set Player1 ann", "set WinScore 1", "press Single");
        Position("YY...RR.........").ChooseTheMove();
        Assert.Equal("ann LOST!", Play.Text("WinMessage"));
        // R restarts the game: the win message goes, the computer's score is back to 0, and at
        // most one stone is taken.
        Play.Do("key R");
        Assert.Null(Play.Text("WinMessage"));
        Assert.Equal("0", Play.Text("Player2Score"));
        Assert.True(Count('R') + Count('Y') <= 1);
    }

    [Fact]
    public void Turns_alternate_and_the_name_to_move_blinks()
    {
        // The wait lets the mover's name fade; player 1 moves first, so only its name is below
        // full alpha.
        Play.Menu("press Multi", "wait 0.2");
        Assert.Equal("player1", Play.Text("Player1Name"));
        Assert.Equal("player2", Play.Text("Player2Name"));
        Text name1 = Play.Find<Text>("Player1Name"), name2 = Play.Find<Text>("Player2Name");
        Assert.True(name1.color.a < 1);
        Assert.Equal(1, name2.color.a);
        // Y at 0 (bottom left), R at 5 (second stone of the row above) and Y at 10 (third stone of
        // the row above that), as the board shows; player 2 is then to move.
        Play.Do("click 0", "click 5", "click 10", "wait 0.2");
        Assert.Equal(new[] { "....", "..Y.", ".R..", "Y..." }, Play.Board());
        Assert.Equal(1, name1.color.a);
        Assert.True(name2.color.a < 1);
    }

    [Fact]
    public void A_row_scores_one_then_flashes_and_fades()
    {
        // Yellow takes 0, 1 and 2, a bottom-row three, while red answers at 4 and 5; this scores
        // 1, and stone 1 starts flashing.
        Play.Menu("press Multi", "click 0", "click 4", "click 1", "click 5", "click 2");
        Assert.Equal("1", Play.Text("Player1Score"));
        Assert.False(Play.Find<SpriteRenderer>("1").enabled);
        // A click during the flash is ignored: red's 6 is not taken, so the second row stays RR..
        Play.Do("click 6");
        Assert.Equal("RR..", Play.Board()[2]);
        // After the 1.3 s flash the row shows in lower case and stays taken, so clicking 0 is no
        // move, and red can then take 6.
        Play.Do("wait 1.3", "click 0");
        Assert.Equal("yyy.", Play.Board()[3]);
        Assert.True(Play.Find<SpriteRenderer>("1").enabled);
        Play.Do("click 6");
        Assert.Equal("RRR.", Play.Board()[2]);
    }

    [Fact]
    public void In_reused_mode_a_scored_row_goes_free_again()
    {
        // With Reused on, the same bottom-row three is freed after the flash, so yellow can take 1
        // again once red has moved at 7.
        Play.Menu("set Reused on", "press Multi", "click 0", "click 4", "click 1", "click 5", "click 2", "wait 1.3");
        Assert.Equal("....", Play.Board()[3]);
        Play.Do("click 7", "click 1");
        Assert.Equal(".Y..", Play.Board()[3]);
    }

    [Fact]
    public void A_longer_row_adds_extra_points()
    {
        // Yellow fills the whole bottom row in the order 0, 1, 3, 2 while three in a row is
        // enough; the row of four scores 4, and red's 12, 13 and 15 leave a gap at 14.
        Play.Menu("press Multi", "click 0", "click 12", "click 1", "click 13", "click 3", "click 15", "click 2");
        Assert.Equal("4", Play.Text("Player1Score"));
        Assert.Equal("Extra! X3", Play.Text("ExtraPoints"));
    }

    [Fact]
    public void Rows_in_two_directions_at_once_make_a_combo()
    {
        // Yellow's last stone, 0, closes the bottom row 0, 1, 2 and the left column 0, 4, 8 at
        // once, which scores 5 with the combo message.
        Play.Menu("press Multi", "click 1", "click 15", "click 2", "click 13", "click 4", "click 6", "click 8", "click 3", "click 0");
        Assert.Equal("5", Play.Text("Player1Score"));
        Assert.Equal("CAMBO!3", Play.Text("ExtraPoints"));

        // horizontal, diameter and nigative diameter at once: three pairs, then the triple
        Play.Menu(new[] { "set Rows 5", "set Columns 5", "set WinScore 20", "press Multi" }.Concat(TripleCombo).ToArray());
        Assert.Equal("18", Play.Text("Player1Score"));
        Assert.Equal("CAMBO!6", Play.Text("ExtraPoints"));
    }

    /// <summary>
    /// On the 5 by 5 board yellow takes 0, 6, 13, 14, 16, 20 and finally 12, the centre. Stone 12
    /// closes the row 12, 13, 14, the diagonal 0, 6, 12 and the other diagonal 20, 16, 12 together,
    /// while red's stones make no line; OnlineTests reuses this sequence.
    /// </summary>
    public static readonly string[] TripleCombo = { "click 0", "click 1", "click 6", "click 3", "click 13", "click 9", "click 14",
        "click 10", "click 16", "click 17", "click 20", "click 24", "click 12" };

    [Fact]
    public void Rows_do_not_wrap_around_the_edges_of_the_board()
    {
        // Yellow holds 2, 3 and 4, which are consecutive numbers but 4 begins the second row. It
        // also holds 2, 7 and 12, spaced five apart like the diagonal 0, 5, 10 but not in adjacent
        // rows. Neither counts, so both scores stay 0.
        Play.Menu("press Multi", "click 2", "click 8", "click 3", "click 9", "click 4", "click 15", "click 12", "click 14", "click 7");
        Assert.Equal(new[] { "Y.RR", "RR..", "Y..Y", "..YY" }, Play.Board());
        Assert.Equal("0", Play.Text("Player1Score"));
        Assert.Equal("0", Play.Text("Player2Score"));
    }

    [Fact]
    public void The_win_score_ends_the_game_and_a_full_board_without_a_winner_is_a_draw()
    {
        // Yellow's row reaches the win score of 1 and ends the game, so a click after the flash
        // takes no stone.
        Play.Menu("set WinScore 1", "press Multi", "click 0", "click 4", "click 1", "click 5", "click 2");
        Assert.Equal("player1 WINS!", Play.Text("WinMessage"));
        Play.Do("wait 1.3", "click 8");
        Assert.Equal("....", Play.Board()[1]);

        // On a 3 by 3 board these clicks leave only 8 free with no line of three; yellow's stone
        // at 8 fills the board, and the game is a draw.
        Play.Menu("set Rows 3", "set Columns 3", "set WinScore 20", "press Multi",
            "click 0", "click 1", "click 2", "click 4", "click 3", "click 5", "click 7", "click 6");
        Assert.Null(Play.Text("WinMessage"));
        Play.Do("click 8", "wait 0.1");
        Assert.Equal(new[] { "RYY", "YRR", "YRY" }, Play.Board());
        Assert.Equal("Draw!", Play.Text("WinMessage"));
    }

    [Fact]
    public void Escape_or_P_pauses_and_resumes_and_no_move_is_taken_while_paused()
    {
        // Escape opens the pause menu with its Resume button, and a click behind it takes no
        // stone.
        Play.Menu("press Multi", "key Escape", "click 0");
        Assert.Contains("[Resume]", Program.Show());
        Assert.Equal("....", Play.Board()[3]);
        // P closes the menu, and the same click now places yellow at 0.
        Play.Do("key P", "click 0");
        Assert.DoesNotContain("[Resume]", Program.Show());
        Assert.Equal("Y...", Play.Board()[3]);
    }

    [Fact]
    public void The_music_slider_sets_the_volume_and_the_setting()
    {
        // The slider is set while paused, and the volume survives going back to the main menu and
        // starting a new game.
        Play.Menu("press Single", "key P", "set Music 0.25");
        Assert.Equal(0.25f, Play.Find<AudioSource>("Map").volume);
        Play.Do("press Main Menu", "press Multi");
        Assert.Equal(0.25f, Play.Find<AudioSource>("Map").volume);
    }

    [Fact]
    public void Reset_reloads_Main_Menu_goes_back_and_Exit_quits()
    {
        // Reset while paused clears yellow's stone at 0 and leaves the game running.
        Play.Menu("press Multi", "click 0", "key P", "press Reset");
        Assert.Equal("....", Play.Board()[3]);
        Assert.DoesNotContain("[Resume]", Program.Show());
        Play.Do("key P", "press Main Menu");
        Assert.StartsWith("scene: Manu", Program.Show());
        // Exactly one MenuSittings object exists after returning to the menu scene, so coming back
        // does not add a second one.
        Assert.Single(Engine.Objects, g => g.name == "MenuSittings");
        bool quit = false;
        // Application.Quit raises quitting here, which lets the test see that Exit was pressed.
        Application.quitting += () => quit = true;
        Play.Do("press Multi", "key P", "press Exit");
        Assert.True(quit);
    }

    [Fact]
    public void The_game_pauses_itself_five_seconds_after_it_ends()
    {
        // The game ends on yellow's row: 4.8 s later it is not yet paused, by 5.2 s it is, and
        // after P it is still running a second later.
        Play.Menu("set WinScore 1", "press Multi", "click 0", "click 4", "click 1", "click 5", "click 2", "wait 4.8");
        Assert.DoesNotContain("[Resume]", Program.Show());
        Play.Do("wait 0.4");
        Assert.Contains("[Resume]", Program.Show());
        Play.Do("key P", "wait 1");
        Assert.DoesNotContain("[Resume]", Program.Show());
    }
}

/*
 * Plays the online mode in one process: the lobby makes two lobby players, one from Host and one
 * from Join, and the game starts when both press Ready. After the 11 s start countdown the tests
 * click for both players in turn. The same rules as the two-player game are checked: turns,
 * scoring, combos, the win, muting, the in-game menu, and a second game after returning to the
 * main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests
{
    static readonly string[] HostJoinReady = { "press Connect", "press Host", "press Join", "press Ready", "press Ready" };

    [Fact]
    public void Hosting_counts_joining_fills_the_lobby_and_ready_players_start_the_game()
    {
        // With only the host there is one connection and no page buttons; the joining player
        // brings the Next and previous buttons.
        Play.Menu("set OnlineName ann", "press Connect", "press Host", "wait 2");
        Assert.Equal("1", Play.Text("Connection Counter value"));
        Assert.DoesNotContain("[Next]", Program.Show());
        Play.Do("press Join");
        Assert.Equal(2, lobbysNumbers.players);
        Assert.Contains("[Next] [previous]", Program.Show());
        Play.Do("press Ready");
        Assert.StartsWith("scene: NetworkLobby", Program.Show());
        // The second Ready loads the online scene, and one second later the countdown shows 9.
        Play.Do("press Ready", "wait 1");
        Assert.StartsWith("scene: Online", Program.Show());
        Assert.Equal("Getting Ready .. 9", Play.Text("StartTimer"));
    }

    [Fact]
    public void The_hosts_board_comes_and_moves_alternate_between_the_players()
    {
        Play.Menu(new[] { "set OnlineName ann", "set Rows 5" }.Concat(HostJoinReady).Append("wait 11").ToArray());
        Assert.Equal(new[] { "....", "....", "....", "....", "...." }, Play.Board());
        Assert.Equal("ann", Play.Text("Player1Name"));
        Assert.Equal("ann", Play.Text("Player2Name"));
        // The repeated click on the taken stone 0 costs no turn, so red goes to 1 and yellow to 2.
        Play.Do("click 0", "click 0", "click 1", "click 2");
        Assert.Equal("YRY.", Play.Board()[4]);
    }

    [Fact]
    public void A_row_scores_with_its_message_and_flash_combos_add_and_the_win_score_ends_the_game()
    {
        Play.Menu(new[] { "set OnlineName ann", "set WinScore 4" }.Concat(HostJoinReady)
            .Concat(new[] { "wait 11", "click 0", "click 4", "click 1", "click 5", "click 3", "click 15", "click 2" }).ToArray());
        Assert.Equal("4", Play.Text("Player1Score"));
        Assert.Equal("0", Play.Text("Player2Score"));
        Assert.Equal("Extra! X3", Play.Text("ExtraPoints"));
        Assert.Equal("ann WINS!", Play.Text("WinMessage"));
        Assert.False(Play.Find<SpriteRenderer>("2").enabled);
        // After the win and the flash, a click takes nothing, and the scored bottom row stays
        // taken in lower case.
        Play.Do("wait 1.3", "click 8");
        Assert.Equal(new[] { "...R", "....", "RR..", "yyyy" }, Play.Board());

        Play.Menu(new[] { "set OnlineName ann", "set Rows 5", "set Columns 5", "set WinScore 20" }.Concat(HostJoinReady)
            .Append("wait 11").Concat(GameTests.TripleCombo).ToArray());
        Assert.Equal("18", Play.Text("Player1Score"));
        Assert.Equal("CAMBO!6", Play.Text("ExtraPoints"));
    }

    [Fact]
    public void M_mutes_the_open_menu_takes_no_move_and_a_second_game_starts_clean()
    {
        Play.Menu(new[] { "set OnlineName ann" }.Concat(HostJoinReady).Append("wait 11").ToArray());
        AudioSource music = Object.FindObjectsOfType<MapGeneraterOnline>()[0].GetComponent<AudioSource>();
        Play.Do("key M");
        Assert.Equal(0, music.volume);
        Play.Do("key M");
        Assert.Equal(1, music.volume);
        Play.Do("key Escape", "click 0");
        Assert.Contains("[Main Menu]", Program.Show());
        Assert.Equal("....", Play.Board()[3]);
        Play.Do("key Escape", "click 0");
        Assert.Equal("Y...", Play.Board()[3]);
        // No lobby object is left after leaving, so the second Host builds a new lobby. The new
        // game starts with yellow to move and no score, and the online name is kept from before.
        Play.Do("key Escape", "press Main Menu", "wait 1.1");
        Assert.StartsWith("scene: Manu", Program.Show());
        Assert.DoesNotContain(Engine.Objects, g => g.name == "LobbyManager");
        Play.Do(HostJoinReady.Append("wait 11").Append("click 5").ToArray());
        Assert.Equal(".Y..", Play.Board()[2]);
        Assert.Equal("0", Play.Text("Player1Score"));
    }
}

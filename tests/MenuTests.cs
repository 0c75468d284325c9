/*
 * Checks the main menu and what it leads to: board settings carried into a two-player game and
 * back, the cap on MaxInARow, the online name that Connect needs, the help pages, the connection
 * status against a local web page, the ad button, the background colour and the unit events. Each
 * test starts from Play.Menu's fresh menu and reads results from the screen text or from
 * components found by name.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void The_menus_settings_make_the_two_player_game_and_are_kept()
    {
        Play.Menu("set Rows 5", "set Columns 6", "set MaxInARow 4", "set WinScore 5", "set Player1 ann", "set Player2 bob", "press Multi");
        Assert.Equal(new[] { "......", "......", "......", "......", "......" }, Play.Board());
        Assert.Equal("ann", Play.Text("Player1Name"));
        Assert.Equal("bob", Play.Text("Player2Name"));
        // With six columns, stones 0 to 5 form the bottom row and 6 to 11 the next. So yellow's 0,
        // 1, 2 do not score while four are needed, and 3 completes the four.
        Play.Do("click 0", "click 6", "click 1", "click 7", "click 2", "click 8");
        Assert.Equal("0", Play.Text("Player1Score"));
        Play.Do("click 3");
        Assert.Equal("1", Play.Text("Player1Score"));
        Play.Do("key P", "press Main Menu");
        // Back in the menu, the settings and names still show as they were set.
        Assert.Contains("Rows=5 Columns=6 MaxInARow=4 WinScore=5", Program.Show());
        Assert.Contains("Player1=\"ann\" Player2=\"bob\"", Program.Show());
    }

    [Fact]
    public void Max_in_a_row_is_capped_by_the_rows_and_by_the_columns()
    {
        // 8 is above both sizes, so it is cut to the smaller one, 4, and the alert appears;
        // lowering Rows to 3 then cuts it to 3.
        Play.Menu("set Rows 5", "set Columns 4", "set MaxInARow 8");
        Assert.Contains("MaxInARow=4 ", Program.Show());
        Assert.Equal("Max in a row can't be less nither Rows or Columns", Play.Text("Alert"));
        Play.Do("set Rows 3");
        Assert.Contains("MaxInARow=3 ", Program.Show());
        // The alert clears itself within six seconds.
        Play.Do("wait 6");
        Assert.Null(Play.Text("Alert"));
    }

    [Fact]
    public void Connect_needs_an_online_name()
    {
        // Without an online name, Connect only raises the alert, and the scene stays the menu.
        Play.Menu("press Connect");
        Assert.Equal("Please write your name ", Play.Text("Alert"));
        Assert.StartsWith("scene: Manu", Program.Show());
        Play.Do("set OnlineName ann", "press Connect");
        Assert.StartsWith("scene: NetworkLobby", Program.Show());
    }

    [Fact]
    public void Help_walks_its_ten_pages_both_ways()
    {
        Play.Menu("press Help");
        Assert.Contains("<IMG_1 ", Program.Show());
        // Next walks through pages 2 to 10 and is gone on the last page.
        for (int page = 2; page <= 10; page++)
        {
            Play.Do("press Next");
            Assert.Contains("<IMG_" + page + " ", Program.Show());
        }
        Assert.DoesNotContain("[Next]", Program.Show());
        // Previous walks back to page 1; one more press closes help and shows the menu's buttons.
        for (int page = 9; page >= 1; page--)
        {
            Play.Do("press previous");
            Assert.Contains("<IMG_" + page + " ", Program.Show());
        }
        Assert.Contains("[Next]", Program.Show());
        Play.Do("press previous");
        Assert.DoesNotContain("<IMG_", Program.Show());
        Assert.Contains("[Single]", Program.Show());
    }

    [Fact]
    public void The_status_follows_the_check_page_and_the_ping()
    {
        // A listener opened on port 0 and closed again gives a local port with nothing on it, so
        // the check page cannot be reached.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Play.Menu();
        InternetConnection.CheckPage = "http://127.0.0.1:" + port + "/";
        Image status = Play.Find<Image>("StatusImage");
        // Each 3 s wait lets the status follow the page. When unreachable it shows red, the
        // message and 999; when answered it shows green, no message and a ping from 1 to 998.
        Play.Do("wait 3");
        Assert.Equal("Please Check your Connection!", Play.Text("StatusInfo"));
        Assert.Equal(Color.red, status.color);
        Assert.Equal("999", Play.Text("Ping"));

        var page = new HttpListener();
        page.Prefixes.Add(InternetConnection.CheckPage);
        page.Start();
        // Answers every request with an empty response while the listener runs.
        Task.Run(async () => { while (true) (await page.GetContextAsync()).Response.Close(); });
        Play.Do("wait 3");
        Assert.Equal("", Play.Text("StatusInfo"));
        Assert.Equal(Color.green, status.color);
        Assert.InRange(int.Parse(Play.Text("Ping")), 1, 998);

        // Once the page stops answering, the status turns back to red.
        page.Stop();
        Play.Do("wait 3");
        Assert.Equal("Please Check your Connection!", Play.Text("StatusInfo"));
        Assert.Equal(Color.red, status.color);
        Assert.Equal("999", Play.Text("Ping"));
    }

    [Fact]
    public void The_ad_button_enters_when_an_ad_is_ready_and_shows_it()
    {
        Play.Menu();
        Animator animator = Play.Find<Animator>("AdButton");
        Assert.False(animator.GetBool("Enter"));
        // Play.Menu leaves the ad not ready; once it is marked ready, the button's Enter flag is
        // set within 0.1 s, and pressing the button shows the ad.
        Advertisement.MakeReadyForTest(true);
        Play.Do("wait 0.1");
        Assert.True(animator.GetBool("Enter"));
        Play.Do("press AdButton");
        Assert.True(Advertisement.isShowing);
    }

    [Fact]
    public void The_background_stays_clear()
    {
        Play.Menu();
        Image background = Play.Find<Image>("Background");
        // Whatever colour is put on the background is set back to clear within the next frames.
        background.color = Color.white;
        Play.Do("wait 0.1");
        Assert.Equal(Color.clear, background.color);
    }

    [Fact]
    public void Unit_events_reach_their_subscribers()
    {
        // Raised first with no subscribers, which must not throw.
        LearnDelgate.UnitCreated(null);
        GameObject spawned = null, destroyed = null;
        LearnDelgate.UnitEventHandler onSpawn = unit => spawned = unit, onDestroy = unit => destroyed = unit;
        LearnDelgate.OnUnitSpawn += onSpawn;
        LearnDelgate.OnUnitDestroy += onDestroy;
        var unit = new GameObject("unit");
        LearnDelgate.UnitCreated(unit);
        Assert.Same(unit, spawned);
        Assert.Null(destroyed);
        LearnDelgate.UnitDestroyed(unit);
        Assert.Same(unit, destroyed);
        // The events are static, so the handlers are removed to keep them out of later tests.
        LearnDelgate.OnUnitSpawn -= onSpawn;
        LearnDelgate.OnUnitDestroy -= onDestroy;
    }
}

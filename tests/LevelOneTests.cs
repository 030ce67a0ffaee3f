/*
 * Each test starts a fresh game process with Game.Play, feeds it a command script and checks the
 * screens it prints. Screens are indexed by command, and Game.Opening holds six commands, so the
 * first command after it reads back as s[6]. Positions come from the "Day Model" line, which gives
 * x and z with y fixed at 0.5. The tests assert on substrings, so other lines on a screen do not
 * matter.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The jobs of level one, each played from the start as a player does.
/// </summary>
public class LevelOneTests
{
    [Fact]
    public void Walk_moves_the_player_a_tile_each_way()
    {
        // With the camera at its starting angle, each twenty-frame arrow moves one tile: Right
        // adds 1 to x and Up adds 1 to z, so the four moves end back at the start.
        var s = Game.Play(Game.Opening + "RightArrow 20\nUpArrow 20\nLeftArrow 20\nDownArrow 20\n");
        Assert.Contains("Day Model (1.0, 0.5, 0.0)", s[6]);
        Assert.Contains("Day Model (1.0, 0.5, 1.0)", s[7]);
        Assert.Contains("Day Model (0.0, 0.5, 1.0)", s[8]);
        Assert.Contains("Day Model (0.0, 0.5, 0.0)", s[9]);
    }

    [Fact]
    public void Walk_stops_at_the_floor_edge_and_at_ground_not_tagged_tile()
    {
        // The pillar stands right of (1, 0); the floor ends right of (2, 1).
        var s = Game.Play(Game.Opening + "RightArrow 40\nUpArrow 20\nRightArrow 20\nRightArrow 20\n");
        // Forty frames of RightArrow still end at x 1, so the pillar takes the second tile's worth
        // of input.
        Assert.Contains("Day Model (1.0, 0.5, 0.0)", s[6]);
        // s[7], after UpArrow, is not checked; from (1, 1) the next RightArrow reaches x 2, and
        // the last one leaves the player there at the floor's edge.
        Assert.Contains("Day Model (2.0, 0.5, 1.0)", s[8]);
        Assert.Contains("Day Model (2.0, 0.5, 1.0)", s[9]);
    }

    [Fact]
    public void Camera_follows_and_turns_with_the_walls_of_its_angle()
    {
        // Space turns the camera, each wait gives the turn time before its screen is read, and
        // RightShift and LeftShift go to night and back.
        var s = Game.Play(Game.Opening + "RightArrow 20\nwait 50\nSpace\nwait 80\nRightArrow 20\nSpace\nwait 50\nRightShift\nSpace\nwait 50\nLeftShift\n");
        // Following the player at x 1, the camera sits at height 6 and z -6 and looks down toward
        // +z.
        Assert.Contains("Main Camera (1.0, 6.0, -6.0) looking (0.0, -0.7, 0.7)", s[7]);
        // After the turn the camera is mirrored to z +6 and looks toward -z, and from that side
        // only the Back Wall is listed.
        Assert.Contains("Main Camera (1.0, 6.0, 6.0) looking (0.0, -0.7, -0.7)", s[9]);
        Assert.Contains("Back Wall", s[9]);
        Assert.DoesNotContain("Front Wall", s[9]);
        // With the camera turned, RightArrow moves the player from x 1 back to 0, so the arrows
        // act relative to the camera.
        Assert.Contains("Day Model (0.0, 0.5, 0.0)", s[10]);
        Assert.Contains("Front Wall", s[12]);
        Assert.DoesNotContain("Back Wall", s[12]);
        // By night no wall is listed, yet the Space pressed at night still switches the angle, as
        // the Back Wall after LeftShift shows.
        Assert.DoesNotContain("Wall", s[15]);
        Assert.Contains("Back Wall", s[16]);
    }

    [Fact]
    public void Day_and_night_keys_swap_layers_players_and_texts()
    {
        // There is no Game.Opening here, so the layer keys act while the first dialogue is still
        // up.
        var s = Game.Play("wait\nRightShift\nwait 50\nLeftShift\nRightControl\n");
        Assert.DoesNotContain("Night Clamp", s[0]);
        // The text of the inactive time is listed with alpha 0.25: the Night Text by day, the Day
        // Text by night.
        Assert.Contains("Night Text: Night alpha 0.25", s[0]);
        Assert.Contains("Night Clamp", s[1]);
        Assert.Contains("Night Model", s[1]);
        Assert.DoesNotContain("Day Model", s[1]);
        Assert.Contains("Day Text: Day alpha 0.25", s[1]);
        Assert.Contains("Main Camera (1.0, 6.0, -6.0)", s[2]);
        Assert.Contains("Day Model", s[3]);
        Assert.DoesNotContain("Night Clamp", s[3]);
        // RightControl switches to night as RightShift does.
        Assert.Contains("Night Model", s[4]);
    }

    [Fact]
    public void Dialogue_plays_at_start_and_gives_controls_back_after_a_quarter_second()
    {
        var s = Game.Play("wait\nRightArrow\nSpace\nwait\nSpace\nRightArrow 10\nwait 3\nRightArrow 20\n");
        Assert.Contains("Dialogue Box Text: Good morning!", s[0]);
        Assert.Contains("Dialogue Box Text: Let's look around", s[1]);
        // The arrow pressed while the dialogue is open leaves the player at the origin.
        Assert.Contains("Day Model (0.0, 0.5, 0.0)", s[1]);
        Assert.DoesNotContain("Dialogue Box", s[2]);
        Assert.Contains("Instructions Text: The arrow keys move", s[3]);
        Assert.DoesNotContain("Instructions", s[4]);
        // The ten arrow frames right after the instructions close do nothing; after three more
        // waited frames, thirteen in all, RightArrow 20 moves the player one tile.
        Assert.Contains("Day Model (0.0, 0.5, 0.0)", s[5]);
        Assert.Contains("Day Model (1.0, 0.5, 0.0)", s[7]);
    }

    [Fact]
    public void Event_tiles_turn_level_one_to_night_and_play_their_dialogues()
    {
        // ToNight walks onto the day tile at s[6] and s[7]; the night walk that follows is s[18]
        // to s[21]: LeftArrow, UpArrow, a one-frame UpArrow and a wait.
        var s = Game.Play(Game.ToNight + "LeftArrow 20\nUpArrow 20\nUpArrow\nwait\n");
        Assert.Contains("Dialogue Box Text: The sun is going down", s[8]);
        Assert.Contains("Instructions Text: Right Ctrl or Right Shift", s[10]);
        // From s[11] on it is night, since the Day Text is now listed faded.
        Assert.Contains("Day Text: Day alpha 0.25", s[11]);
        Assert.Contains("Dialogue Box Text: It is night now.", s[12]);
        Assert.Contains("Instructions Text: The bar shows", s[15]);
        Assert.Contains("Dialogue Box Text: The night is over.", s[21]);
    }

    [Fact]
    public void Event_tiles_play_only_when_active_and_at_their_time()
    {
        // The night tile is at (0, 2): before the day tile, and by day, the player walks over it.
        var s = Game.Play(Game.Opening + "UpArrow 40\nwait\nDownArrow 40\n" + Game.ToNight.Substring(Game.Opening.Length)
            + "LeftShift\nUpArrow 40\nRightArrow 20\nwait\nRightShift\nLeftArrow 20\nUpArrow 20\nUpArrow\nwait\n");
        Assert.Contains("Day Model (0.0, 0.5, 2.0)", s[7]);
        Assert.DoesNotContain("Dialogue Box", s[7]);
        // These are counted from the end. After LeftShift returns to day, UpArrow 40 and
        // RightArrow 20 bring the player back to (0, 2), and the wait after shows no dialogue by
        // day. RightShift then makes it night, and the last walk plays the night tile.
        Assert.Contains("Day Model (0.0, 0.5, 2.0)", s[^7]);
        Assert.DoesNotContain("Dialogue Box", s[^6]);
        Assert.Contains("Dialogue Box Text: The night is over.", s[^1]);
    }

    [Fact]
    public void Instructions_show_their_next_page_each_time()
    {
        var s = Game.Play(Game.ToNight);
        // The three pages appear on the three instruction screens s[3], s[10] and s[15], the same
        // screens whose texts the event test reads.
        Assert.Contains("Instructions: sprite Page 1", s[3]);
        Assert.Contains("Instructions: sprite Page 2", s[10]);
        Assert.Contains("Instructions: sprite Page 3", s[15]);
    }

    [Fact]
    public void Walls_fade_while_they_hide_the_player()
    {
        // At (2, 1) the pillar at x 2, z 0 stands between the player and the starting camera at z
        // -6, and after fifty frames its alpha is 0.
        var s = Game.Play(Game.Opening + "RightArrow 20\nUpArrow 20\nRightArrow 20\nwait 50\nLeftArrow 20\nwait 50\n");
        Assert.Contains("Pillar (2.0, 1.0, 0.0) scale (1.0, 2.0, 1.0) alpha 0.0", s[9]);
        // Back at (1, 1), after fifty more frames, the pillar line ends right after its scale,
        // with no alpha written.
        Assert.Contains("Pillar (2.0, 1.0, 0.0) scale (1.0, 2.0, 1.0)\n", s[11]);
    }

    [Fact]
    public void Voxel_animation_cycles_its_meshes_five_times_a_second()
    {
        // The single frame between the two ten-frame waits crosses a pose change, and ten frames
        // later the cycle is back on Pose 1.
        var s = Game.Play("wait 10\nwait\nwait 10\n");
        Assert.Contains("mesh Day Pose 1", s[0]);
        Assert.Contains("mesh Day Pose 2", s[1]);
        Assert.Contains("mesh Day Pose 1", s[2]);
    }

    [Fact]
    public void Wisp_stays_in_view_once_the_night_has_shown_it()
    {
        var s = Game.Play("wait\nRightShift\nLeftShift\n");
        // The Wisp is absent from the first day screen and is listed by day after one night
        // screen.
        Assert.DoesNotContain("Wisp", s[0]);
        Assert.Contains("Wisp", s[2]);
    }

    [Fact]
    public void Light_sources_enlarge_one_tile_a_column_and_a_click_names_what_it_hits()
    {
        var s = Game.Play("wait\nclick 400 300\nclick 0 0\n");
        // On the first screen each of the three columns has exactly one enlarged light source,
        // picked out by the line prefix.
        for (var column = 1; column <= 3; column++)
            Assert.Single(Enlarged(s[0]), line => line.StartsWith($"Light Source {column}."));
        // A click at (400, 300) prints the tile it hits before its frame line, while a click at
        // (0, 0) hits nothing and prints only the frame.
        Assert.StartsWith("Tile 0,0\nframe", s[1]);
        Assert.StartsWith("frame", s[2]);
        // Six fresh runs must not all enlarge the same tiles, so the choice differs between runs.
        Assert.True(Enumerable.Range(0, 6).Select(_ => string.Join(",", Enlarged(Game.Play("wait\n")[0]))).Distinct().Count() > 1);
    }

    /// <summary>
    /// Enlarged lines are the ones whose scale is 1.5 on every axis.
    /// </summary>
    private static string[] Enlarged(string screen) =>
        screen.Split('\n').Where(line => line.EndsWith("scale (1.5, 1.5, 1.5)")).ToArray();
}

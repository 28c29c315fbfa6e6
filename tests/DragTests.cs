/*
 * Checks dragging in the stitching scene: a pressed piece follows the mouse and returns on
 * release, pressing the shower and the scissors starts their effects, and a drag ending lower on
 * screen prints nothing.
 */
using Xunit;

public class DragTests
{
    [Fact]
    public void PressedObjectsFollowTheMouseAndGoBack()
    {
        var game = new Session().Reach("stiching_scene");
        Assert.Contains("object in rect", game.Do("wait 3\ndown s_1 480 200\nmove 480 100"));
        // The 100-pixel move shows as 1.5625 world units, 64 pixels a unit, from the piece's rest
        // at the origin.
        Assert.Contains("s_1: active at (0, -1.5625, 0)", game.Show("s_1"));
        game.Do("up");
        Assert.Contains("s_1: active at (0, 0, 0)", game.Show("s_1"));
        game.Do("down showrr 100 100");
        Assert.Contains("ParticleSystem playing", game.Show("shower_particl"));
        Assert.Contains("AudioSource playing", game.Show("shawer_sound"));
        game.Do("up\ndown sessior 100 100");
        Assert.Contains("Animator enabled", game.Show("sessior"));
    }

    [Fact]
    public void DressDraggedOutsideTheStitchingAreaLogsNothing()
    {
        var game = new Session().Reach("stiching_scene");
        Assert.Equal("", game.Do("wait 3\ndown s_1 480 200\nmove 480 600"));
    }
}

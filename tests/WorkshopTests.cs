/*
 * Plays the pressing, cutting and stitching scenes. Pressing sprays the shirt of the chosen
 * colour, then irons it under steam and offers the next button. Cutting needs five runs of the
 * machine, with taps refused while it runs, before the pieces part and stitching loads. Stitching
 * needs every dot of the chosen shape touched by the needle, ignores other tags, and counts afresh
 * in a second round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorkshopTests
{
    [Fact]
    public void PressingSpraysThenIronsThenLeadsToCutting()
    {
        var game = new Session().Reach("Pressing_scene");
        // Reach picks colour 3, so the shirt shows Shirt_color 3.
        Assert.Contains("Shirt_color 3", game.Do("wait 3\nshow green"));
        Assert.Contains("ON: active", game.Show("ON"));
        game.Do("tap On On_button");
        Assert.Contains("AudioSource playing", game.Show("Shawer"));
        Assert.Contains("Animator enabled", game.Show("stand"));
        Assert.Contains("SpriteRenderer shown", game.Show("water-drop-of-machine"));
        Assert.Contains("Button disabled", game.Show("On"));
        // The drop's alpha is read from the scene so its rise over one second shows a fade-in.
        var drop = GameObject.Find("drop1").GetComponent<SpriteRenderer>();
        float alpha = drop.color.a;
        game.Do("wait 1");
        Assert.True(drop.color.a > alpha);
        // Twenty seconds after On, the spray step is over and the iron takes its place.
        game.Do("wait 19");
        Assert.Contains("ON: inactive", game.Show("ON"));
        Assert.Contains("ironmachine_onbutton: active", game.Show("ironmachine_onbutton"));
        Assert.Contains("iron-machine: active at (-1.3744, 4.3, -12.5)", game.Show("iron-machine"));
        // Steam plays five seconds into ironing and has stopped by twelve, when the next button is
        // in place.
        Assert.Contains("ParticleSystem playing", game.Do("tap ironmachine_On moveiron\nwait 5\nshow Steam"));
        Assert.Contains("ParticleSystem stopped", game.Do("wait 7\nshow Steam"));
        Assert.Contains("nextbutton: active at (402, 12, 0)", game.Show("nextbutton"));
        Assert.Contains("ad interstitial", game.Do("tap nextbutton nextscene"));
        Assert.Contains("scene Cutting_scene", game.Do("wait 4"));
    }

    [Fact]
    public void FiveCutsOfTheChosenColourPartThePiecesAndLeadToStitching()
    {
        var game = new Session().Reach("Cutting_scene");
        game.Do("wait 3");
        // Each piece starts with its own sprite before any cut.
        foreach (var (piece, sprite) in new[] { ("center_piece", "middle 2"), ("left-bottom", "left_bottom 2"), ("left-up", "left_up 2"), ("right-bottom", "right_botom 2"), ("right-up", "right_up 2") })
        {
            Assert.Contains("SpriteRenderer shown " + sprite, game.Show(piece));
        }
        // The button stays active while the machine, laser light and sound run their six seconds.
        Assert.Contains("sketch_1_on_button: active", game.Do("tap sketch_1_on_button On_Machine\nshow sketch_1_on_button"));
        Assert.Contains("Animator enabled", game.Show("Cuttingmachine"));
        Assert.Contains("SpriteRenderer shown", game.Show("laser-light"));
        Assert.Contains("AudioSource playing", game.Show("laser cutting"));
        game.Do("wait 6");
        Assert.Contains("Animator disabled", game.Show("Cuttingmachine"));
        Assert.Contains("SpriteRenderer hidden", game.Show("laser-light"));
        // Four more runs make five, after which the button is gone.
        game.Do(Session.Times(4, "tap sketch_1_on_button On_Machine\nwait 6"));
        Assert.Contains("sketch_1_on_button: inactive", game.Show("sketch_1_on_button"));
        // Two seconds after the fifth cut the left-bottom piece has moved to (1.946, -0.02);
        // stitching loads within five more seconds.
        Assert.Contains("left-bottom: active at (1.946, -0.02, 0)", game.Do("wait 2\nshow left-bottom"));
        Assert.Contains("scene stiching_scene", game.Do("wait 5"));
    }

    [Fact]
    public void CuttingButtonTakesNoTapWhileTheMachineRunsAndFourCutsBringNoNextStep()
    {
        var game = new Session().Reach("Cutting_scene");
        // The second tap comes while the machine runs and is not counted, so the counter reads 1.
        game.Do("wait 3\ntap sketch_1_on_button On_Machine\ntap sketch_1_on_button On_Machine\nwait 6");
        Assert.Equal(1, GameManager.Instance.sketch1_machine_animation_counter);
        // Four runs in all bring no scene and no loading panel, even ten seconds on.
        Assert.DoesNotContain("scene", game.Do(Session.Times(3, "tap sketch_1_on_button On_Machine\nwait 6") + "\nwait 10"));
        Assert.Contains("sketch_1_on_button: active", game.Show("sketch_1_on_button"));
        Assert.Contains("loading: inactive", game.Show("loading"));
    }

    [Fact]
    public void ShapeTwoCutsItsOwnPiecesInThreePointFourSeconds()
    {
        var game = new Session().Reach("Cutting_scene", 2);
        Assert.Contains("SpriteRenderer shown sketch2_middle 2", game.Do("wait 3\nshow centerpiece"));
        // Shape two's machine runs about 3.4 seconds: still enabled at 3.3, disabled by 3.5.
        Assert.Contains("Animator enabled", game.Do("tap sketch_2_on_button On_Machine\nwait 3.3\nshow Cuttingmachine_shape2"));
        Assert.Contains("Animator disabled", game.Do("wait 0.2\nshow Cuttingmachine_shape2"));
    }

    [Fact]
    public void StitchingEachDotOfTheChosenColourBringsTheNextButtonAfterTheLast()
    {
        var game = new Session().Reach("stiching_scene");
        game.Do("wait 3");
        Assert.Contains("shown shape1 2", game.Show("s_1"));
        Assert.Contains("threadline 2", game.Show("line"));
        Assert.Contains("thread 2", game.Show("thread_real"));
        Assert.Contains("p1: active", game.Show("p1"));
        foreach (var spool in new[] { "g1", "o1", "r1", "s1", "y1" })
        {
            Assert.Contains(spool + ": inactive", game.Show(spool));
        }
        game.Do("tap sketch_1_on_button On_Machine");
        Assert.Contains("AudioSource playing", game.Show("Sewing Machine"));
        Assert.Contains("Animator enabled", game.Show("1"));
        // 101 touches leave every one of the 101 dots shown with its collider off, yet the next
        // button stays at the origin.
        game.Do("touch needle dot 101\nwait 4");
        var dots = Engine.objects.Where(o => o.tag == "dot").ToList();
        Assert.Equal(101, dots.Count);
        Assert.All(dots, dot => Assert.True(dot.GetComponent<SpriteRenderer>().enabled && !dot.GetComponent<BoxCollider>().enabled));
        Assert.Contains("next: active at (0, 0, 0)", game.Show("next"));
        // The 102nd touch stops the machine sound and brings the next button to (394, 194).
        game.Do("touch needle dot\nwait 4");
        Assert.Contains("AudioSource stopped", game.Show("Sewing Machine"));
        Assert.Contains("next: active at (394, 194, 0)", game.Show("next"));
        Assert.Contains("ad video", game.Do("tap next gotonext"));
        Assert.Contains("scene texture and belt scene", game.Do("wait 4"));
    }

    [Fact]
    public void NeedleStitchesNothingOfAnotherTag()
    {
        var game = new Session().Reach("stiching_scene");
        // Three touches of thread-tagged objects leave them hidden with colliders on and the dot
        // counter at 0.
        game.Do("wait 3\ntap sketch_1_on_button On_Machine\ntouch needle thread 3");
        Assert.All(Engine.objects.Where(o => o.tag == "thread"), met => Assert.True(!met.GetComponent<SpriteRenderer>().enabled && met.GetComponent<BoxCollider>().enabled));
        Assert.Equal(0, GameManager.Instance.sketch1_stiching_dot_counter);
    }

    [Fact]
    public void ShapeTwoNeedsItsOwnHundredAndNineDots()
    {
        var game = new Session().Reach("stiching_scene", 2);
        Assert.Contains("shown shape2 2", game.Do("wait 3\nshow s_2"));
        Assert.Contains("p2: active", game.Show("p2"));
        // 108 touches are one short for shape two; the 109th brings the next button.
        game.Do("tap sketch_2_on_button On_Machine\ntouch needle shape2_dot 108\nwait 4");
        Assert.Contains("next: active at (0, 0, 0)", game.Show("next"));
        Assert.Contains("next: active at (394, 194, 0)", game.Do("touch needle shape2_dot\nwait 4\nshow next"));
    }

    [Fact]
    public void SecondRoundCountsItsDotsAfresh()
    {
        // Reach's step count carries on, so this chain plays to stitching, finishes the round with
        // 102 touches back to MainMenu, then plays a new round to stitching.
        var game = new Session().Reach("stiching_scene").Reach("MainMenu").Reach("stiching_scene");
        // One touch must leave the next button at the origin; a count kept from the first round
        // would already be complete.
        game.Do("wait 3\ntap sketch_1_on_button On_Machine\ntouch needle dot\nwait 4");
        Assert.Contains("next: active at (0, 0, 0)", game.Show("next"));
    }
}

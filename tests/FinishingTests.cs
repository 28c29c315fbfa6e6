/*
 * Plays the last two workshop scenes. In the texture and belt scene a belt is chosen, the sewing
 * button is tapped through both needle animations, a texture fades in while its machine moves
 * away, and the next button leads to dress_up. In dress_up each accessory panel opens alone, and
 * each pick shows its sprite, particles and sound before the round returns to the main menu. Every
 * test starts from a fresh Session brought to its scene by Reach.
 */
using System;
using UnityEngine;
using Xunit;

public class FinishingTests
{
    /// <summary>
    /// The second test shows why 136 taps: 68 finish the first needle, the 69th brings the cloned
    /// needle, and 66 more plus one bring the texture button, 68 + 1 + 66 + 1 = 136.
    /// </summary>
    static readonly string Sew = Session.Times(136, "tap sweing_button threadanimation");

    [Fact]
    public void BeltButtonAndTextureFinishTheDressThenLeadToDressUp()
    {
        var game = new Session().Reach("texture and belt scene");
        Assert.Contains("shown shape1_dress 2", game.Do("wait 3\nshow s_1"));
        // Before any sewing the cloned needle already waits at its start point, hidden.
        Assert.Contains("needle(Clone): active at (-3.85, -0.25, 0)", game.Show("needle(Clone)"));
        Assert.Contains("SpriteRenderer hidden", game.Show("needle(Clone)"));
        Assert.Contains("dress1_belt_btn: active", game.Show("dress1_belt_btn"));
        Assert.Contains("dress1_texture_btn: inactive", game.Show("dress1_texture_btn"));
        Assert.Contains("dress1_belt_panal: active", game.Do("tap belt_dress1 dress1_button_panal_on\nshow dress1_belt_panal"));
        // Choosing belt 2 shows it on blt1 and trades the belt button and panel for the sewing
        // button.
        Assert.Contains("shown belts 2", game.Do("tap Belt change_dress1_belt 2\nshow blt1"));
        Assert.Contains("sweing_button: active", game.Show("sweing_button"));
        Assert.Contains("dress1_belt_btn: inactive", game.Show("dress1_belt_btn"));
        Assert.Contains("dress1_belt_panal: inactive", game.Show("dress1_belt_panal"));
        game.Do(Sew);
        // After all 136 taps the first needle is hidden and the clone shown, both on sprite 16 of
        // the third animation array.
        Assert.Contains("hidden arrayOfNeedleAnimation3 16", game.Show("needle"));
        Assert.Contains("shown arrayOfNeedleAnimation3 16", game.Show("needle(Clone)"));
        Assert.Contains("sweing_button: inactive", game.Show("sweing_button"));
        Assert.Contains("dress1_texture_panal: active", game.Do("tap dress1_texture_btn dress1_texture_panal_on\nshow dress1_texture_panal"));
        Assert.Contains("shown shape1_texture 1", game.Do("tap Texture change_dress1_texture 1\nshow st1"));
        // Three seconds after the texture is picked its machine is at (3.61, -3.09); twelve
        // seconds later it has reached (6.65, -5.65).
        Assert.Contains("at (3.61, -3.09, -0.00097)", game.Do("wait 3\nshow dress1_texture_machine"));
        // The alpha is read straight from the scene's renderer, so a rise over one second shows a
        // fade-in rather than a jump.
        var texture = GameObject.Find("dress1_texture1").GetComponent<SpriteRenderer>();
        float alpha = texture.color.a;
        game.Do("wait 1");
        Assert.True(texture.color.a > alpha);
        game.Do("wait 12");
        Assert.Contains("at (6.65, -5.65, -0.00097)", game.Show("dress1_texture_machine"));
        Assert.Contains("next_button: active at (394, -220, -0.00097)", game.Show("next_button"));
        Assert.Contains("scene dress_up", game.Do("tap next_button nextscene\nwait 4"));
    }

    [Fact]
    public void NeedleStepsThroughBothNeedlesBeforeTheTextureButtonComes()
    {
        var game = new Session().Reach("texture and belt scene");
        game.Do("wait 3\ntap Belt change_dress1_belt 2\n" + Session.Times(68, "tap sweing_button threadanimation"));
        Assert.Contains("shown arrayOfNeedleAnimation3 16", game.Show("needle"));
        Assert.Contains("SpriteRenderer hidden", game.Show("needle(Clone)"));
        game.Do("tap sweing_button threadanimation");
        Assert.Contains("needle(Clone): active at (-3.73, 1.02, 0)", game.Show("needle(Clone)"));
        Assert.Contains("shown arrayOfNeedleAnimation1 0", game.Show("needle(Clone)"));
        game.Do(Session.Times(66, "tap sweing_button threadanimation"));
        Assert.Contains("dress1_texture_btn: inactive", game.Show("dress1_texture_btn"));
        game.Do("tap sweing_button threadanimation");
        Assert.Contains("dress1_texture_btn: active", game.Show("dress1_texture_btn"));
    }

    [Fact]
    public void ShapeTwoDressGetsItsOwnBeltAndTexture()
    {
        // With shape 2 Reach taps ShapeTwo and touches shape2_dot, so the shape-two objects are
        // the ones in play.
        var game = new Session().Reach("texture and belt scene", 2);
        Assert.Contains("shown shape2_dress 2", game.Do("wait 3\nshow s_2"));
        game.Do("tap belt_dress2 dress2_button_panal_on\ntap Belt change_dress2_belt 2");
        Assert.Contains("shown belts 2", game.Show("blt2"));
        Assert.Contains("dress2_belt_btn: inactive", game.Show("dress2_belt_btn"));
        // Sew is also the full count for shape two: after it the sewing button is inactive.
        Assert.Contains("sweing_button: inactive", game.Do(Sew + "\nshow sweing_button"));
        Assert.Contains("shown shape2_texture 1", game.Do("tap dress2_texture_btn dress2_texture_panal_on\ntap Texture change_dress2_texture 1\nshow st2"));
        // Sixteen seconds covers the texture fade and the machine's move before the next button is
        // checked.
        Assert.Contains("next_button: active at (394, -220, -0.00097)", game.Do("wait 16\nshow next_button"));
        Assert.Contains("scene dress_up", game.Do("tap next_button nextscene\nwait 4"));
    }

    [Fact]
    public void DressUpPutsOnEachAccessoryAndLeadsBackToTheMenu()
    {
        var game = new Session().Reach("dress_up");
        Assert.Contains("shown dress1 2", game.Do("wait 1\nshow s_1"));
        Assert.Contains("shown beltsss 2", game.Show("dress1_belt1"));
        Assert.Contains("shown s1_texture 1", game.Show("dress_1_texture"));
        // In the same order as picks, so panels[opened] is the one panel expected active after
        // each opening.
        var panels = new[] { "neckless_panal", "glasses_panal", "shoes_panal", "bags_panal", "hats_panal", "earring_panal" };
        // Each tuple gives the method that opens the panel, the pick method, the accessory object,
        // its expected sprite and the particle object; the last three picks all expect
        // bags_particals.
        var picks = new[]
        {
            ("necklesspanal", "changeneckless", "neckless", "necklesses 3", "neckless_particals"),
            ("glasspanal", "changeglass", "glass", "glasses 3", "glasses_particals"),
            ("shoespanal", "changeshoes", "shose", "shoses 3", "shoes_particals"),
            ("bagspanal", "changebags", "bag", "bags 3", "bags_particals"),
            ("hatspanal", "changehat", "hat", "hats 3", "bags_particals"),
            ("earringpanal", "changeearring", "earring", "earrings 3", "bags_particals"),
        };
        for (int opened = 0; opened < picks.Length; opened++)
        {
            var (panel, change, accessory, sprite, particles) = picks[opened];
            game.Do($"tap Panel {panel}\nwait 1.1");
            Assert.All(panels, shown => Assert.Contains(shown + (shown == panels[opened] ? ": active" : ": inactive"), game.Show(shown)));
            Assert.Contains("ParticleSystem playing", game.Show("grid_particals"));
            // In this order the next button stays at the origin for three panels and sits at (386,
            // 233) from the fourth on.
            Assert.Contains(opened < 3 ? "at (0, 0, 0)" : "at (386, 233, 0)", game.Show("next_button"));
            game.Do($"tap Pick {change} 3");
            Assert.Contains("shown " + sprite, game.Show(accessory));
            Assert.Contains("ParticleSystem playing", game.Show(particles));
            Assert.Contains("AudioSource playing", game.Show("change_sound"));
        }
        Assert.Contains("ParticleSystem playing", game.Show("finish_partical"));
        var back = game.Do("tap next_button nextscene\nwait 4");
        // The banner line right after the scene line shows the menu's banner comes as soon as it
        // loads.
        Assert.Contains("scene MainMenu" + Environment.NewLine + "ad banner TopRight", back);
        Assert.Contains("AudioSource playing", game.Show("fashion bg"));
        // The music object is carried over rather than rebuilt, so only one exists back in the
        // menu.
        Assert.Single(Engine.objects, o => o.name == "fashion bg");
    }

    [Fact]
    public void NextButtonComesWithTheFourthPanelAndNotAgainWithTheFifth()
    {
        var game = new Session().Reach("dress_up");
        // Three panels leave the next button at the origin; the fourth, hats here, brings it to
        // (272, 233), and the fifth leaves it where it is.
        game.Do("wait 1\ntap Panel necklesspanal\ntap Panel glasspanal\ntap Panel shoespanal\nwait 2");
        Assert.Contains("next_button: active at (0, 0, 0)", game.Show("next_button"));
        Assert.Contains("next_button: active at (272, 233, 0)", game.Do("tap Panel hatspanal\nwait 2\nshow next_button"));
        Assert.Contains("next_button: active at (272, 233, 0)", game.Do("tap Panel earringpanal\nwait 2\nshow next_button"));
    }
}

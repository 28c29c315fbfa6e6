/*
 * Checks shape and colour selection: shape one opens the colour scene at once while shape two
 * shows the loading panel first, each recording its number in GameManager; a colour dresses the
 * table shirt and brings the next button, and colour 9 changes nothing.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void ShapeOneOpensTheColoursAtOnceAndShapeTwoThroughTheLoadingPanel()
    {
        var game = new Session().Reach("selection_scene");
        game.Do("wait 1.5");
        // The title is checked at its place after 1.5 seconds in the scene.
        Assert.Contains("select_your dress shape: active at (-4.1986, 1.29, 0)", game.Show("select_your dress shape"));
        Assert.Contains("AudioSource playing", game.Show("select your dress shape"));
        Assert.Contains("scene Selection_of_color", game.Do("tap Shape1 ShapeOne\nwait 1"));
        Assert.Equal(1, GameManager.Instance.selection);

        game = new Session().Reach("selection_scene");
        // One second after the tap no scene has loaded; the load comes within four more seconds.
        Assert.DoesNotContain("scene", game.Do("wait 1\ntap Shape2 ShapeTwo\nwait 1"));
        Assert.Contains("loading: active", game.Show("loading"));
        Assert.Contains("scene Selection_of_color", game.Do("wait 4"));
        Assert.Equal(2, GameManager.Instance.selection);
    }

    [Fact]
    public void ColourDressesTheTableShirtAndBringsTheNextButton()
    {
        var game = new Session().Reach("Selection_of_color");
        game.Do("wait 1\ntap Colour selectionofcolor 3");
        Assert.Equal(3, GameManager.Instance.selected_color);
        Assert.Contains("SpriteRenderer shown shirtcolor 3", game.Show("table_shirt"));
        Assert.Contains("AudioSource playing", game.Show("Clik_1"));
        Assert.Contains("ParticleSystem playing", game.Show("Gud"));
        // Five seconds after the colour tap the next button stands at (406, 18).
        Assert.Contains("NextButton: active at (406, 18, 0)", game.Do("wait 5\nshow NextButton"));
        Assert.Contains("scene Pressing_scene", game.Do("tap NextButton nextscene\nwait 4"));
    }

    [Fact]
    public void ColourOutsideOneToSixSetsNoColour()
    {
        var game = new Session().Reach("Selection_of_color");
        // Colour 9 after colour 3 leaves selected_color, colorselection and the shirt sprite all
        // at 3.
        game.Do("wait 1\ntap Colour selectionofcolor 3\ntap Colour selectionofcolor 9");
        Assert.Equal(3, GameManager.Instance.selected_color);
        Assert.Equal(3, GameManager.Instance.colorselection);
        Assert.Contains("shirtcolor 3", game.Show("table_shirt"));
    }
}

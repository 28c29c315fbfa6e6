using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayShowsTheLoadingPanelAndLoadsTheShapes()
    {
        var game = new Session();
        Assert.Contains("ad interstitial", game.Do("tap Play PlayButton\nwait 0.5"));
        Assert.Contains("AudioSource playing", game.Show("Clik_1"));
        Assert.Contains("loading: active", game.Show("loading"));
        game.Do("wait 1");
        foreach (var roller in new[] { "rol_2", "rol_3", "rol_4" })
        {
            Assert.DoesNotContain("turned 0" + System.Environment.NewLine, game.Show(roller));
        }
        Assert.InRange(GameObject.Find("bar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.29f, 0.31f);
        Assert.Contains("scene selection_scene", game.Do("wait 4"));
    }
}

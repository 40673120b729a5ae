/*
 * Builds the main menu, level select and vehicle shop screens by hand, handing each the objects,
 * buttons and sprites it uses, then runs one frame so their start-up code reads PlayerPrefs and
 * writes ad calls to the captured console log. Tests then press buttons or keys and check which
 * objects are active, which level index was loaded, which PlayerPrefs changed, and which ad lines
 * appear in the log. Where two log lines are matched with a newline between them, their order is
 * checked too.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Returns an inactive object, for dialogs and pages that must start closed.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    MainMenuScript MainMenu()
    {
        // Two menu entries start active and the exit dialog starts hidden, the two sides that
        // ButtonExit and ButtonNo toggle.
        var menu = Level.Add<MainMenuScript>("Main Menu");
        (menu.hideAll, menu.exitDia) = (new[] { new GameObject("Play"), new GameObject("More") }, Hidden("Exit"));
        Host.Frame();
        return menu;
    }

    [Fact]
    public void MainMenuButtonsAndKeys()
    {
        var menu = MainMenu();
        Assert.Contains("Ads: initialize", log.ToString());
        Assert.DoesNotContain("rate us", log.ToString());
        // Escape is only read while a frame runs, hence the frame after pressing it.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Contains("Ads: exit dialog", log.ToString());
        menu.ButtonMore();
        Assert.Contains("Ads: more apps", log.ToString());
        menu.ButtonYes();
        Assert.Contains("Application.Quit", log.ToString());
        menu.ButtonPlay();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RateUsIsAskedOnce()
    {
        PlayerPrefs.SetInt("RateUs", 1);
        MainMenu();
        // A RateUs flag of 1 gives the Leadbolt interstitial followed by the rate prompt, and the
        // flag is cleared to 0 so the next start skips it.
        Assert.Contains("Ads: Leadbolt interstitial\nAds: rate us", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void ExitDialogHidesTheMenuOnceUntilNo()
    {
        var menu = MainMenu();
        menu.ButtonExit();
        Assert.True(menu.exitDia.activeSelf);
        // The first ButtonExit hides every entry; a second one while the dialog is open leaves the
        // entry re-shown by hand alone, and ButtonNo shows them all again.
        Assert.DoesNotContain(menu.hideAll, b => b.activeSelf);
        menu.hideAll[0].SetActive(true);
        menu.ButtonExit();
        Assert.True(menu.hideAll[0].activeSelf);
        menu.ButtonNo();
        Assert.False(menu.exitDia.activeSelf);
        Assert.All(menu.hideAll, b => Assert.True(b.activeSelf));
    }

    Exc_LevelSelection LevelSelection()
    {
        // Four levels exist but six buttons are made, all disabled except the last, so the test
        // can see which buttons the screen enables and gives a sprite.
        var select = Level.Add<Exc_LevelSelection>("Levels");
        (select.totalLevels, select.newImage, select.loading) = (4, new Sprite(), Hidden("Loading"));
        (select.Levelpage1, select.Levelpage2) = (new GameObject("Page 1"), Hidden("Page 2"));
        select.levels = Enumerable.Range(0, 6).Select(i => Level.Add<Button>("Level " + i)).ToArray();
        foreach (var button in select.levels)
        {
            button.gameObject.AddComponent<Image>();
            button.enabled = false;
        }
        select.levels[5].enabled = true;
        Host.Frame();
        return select;
    }

    /// <summary>
    /// A button counts as open only if it is enabled and has a sprite; the last button was enabled
    /// by the test, so its sprite alone decides.
    /// </summary>
    static bool[] Open(Exc_LevelSelection select) => select.levels.Select(b => b.enabled && b.GetComponent<Image>().sprite != null).ToArray();

    [Fact]
    public void LevelSelectOpensUnlockedLevelsAndLoadsThem()
    {
        // With 2 unlocked, buttons 0 to 2 open; loading index 4 also shows the loading screen, and
        // Back loads 3.
        PlayerPrefs.SetInt("unlockedLevels", 2);
        var select = LevelSelection();
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(new[] { true, true, true, false, false, false }, Open(select));
        Assert.True(select.levels[5].enabled);
        select.RightButton();
        Assert.Equal((false, true), (select.Levelpage1.activeSelf, select.Levelpage2.activeSelf));
        select.LeftButton();
        Assert.Equal((true, false), (select.Levelpage1.activeSelf, select.Levelpage2.activeSelf));
        select.OpenLevel(4);
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(select.loading.activeSelf);
        select.ButtonBack();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void UnlockedLevelsAreClampedAndTheFirstIsAlwaysOpen()
    {
        // A stored 9 is clamped to totalLevels 4, opening buttons 0 to 4; with no stored value
        // only button 0 opens.
        PlayerPrefs.SetInt("unlockedLevels", 9);
        Assert.Equal(new[] { true, true, true, true, true, false }, Open(LevelSelection()));
        Host.Reset();
        Assert.Equal(new[] { true, false, false, false, false, false }, Open(LevelSelection()));
    }

    VehicleSelection Shop()
    {
        // Four vehicles, prices 500, 1000 and 2000 for indices 1 to 3, and one lock icon shared by
        // all; loadedLevel is set to 1 before the start-up frame.
        var shop = Level.Add<VehicleSelection>("Shop");
        shop.backGround = Level.Add<Image>("Background");
        shop.imageBack = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
        shop.GOList = Enumerable.Range(0, 4).Select(i => new GameObject("Vehicle " + i)).ToArray();
        (shop.totalCash, shop.handling, shop.suspension) = (Level.Add<Text>("Cash"), Level.Add<Text>("Handling"), Level.Add<Text>("Suspension"));
        (shop.topSpeed, shop.price) = (Level.Add<Text>("Top Speed"), Level.Add<Text>("Price"));
        (shop.lockedBuses, shop.diaBusLocked) = (new[] { Hidden("Lock") }, Hidden("Locked"));
        (shop.bus2Price, shop.bus3Price, shop.bus4Price) = (500, 1000, 2000);
        Application.loadedLevel = 1;
        Host.Frame();
        return shop;
    }

    /// <summary>
    /// Index of the first active vehicle, or -1 if none is active.
    /// </summary>
    static int Shown(VehicleSelection shop) => System.Array.FindIndex(shop.GOList, v => v.activeSelf);

    [Fact]
    public void ShopStartsOnTheFirstVehicleAndAlternatesAds()
    {
        PlayerPrefs.SetInt("totalScore", 700);
        // The stored selection of 2 is reset to vehicle 0 on opening, and vehicle 0 is priced
        // "Free".
        PlayerPrefs.SetInt("SelectedTruck", 2);
        var shop = Shop();
        Assert.Contains("Ads: show AdMob banner\nAds: AdMob interstitial", log.ToString());
        Assert.Equal((0, 0), (Shown(shop), PlayerPrefs.GetInt("SelectedTruck")));
        Assert.Single(shop.GOList, v => v.activeSelf);
        Assert.Equal(("700", "Free"), (shop.totalCash.text, shop.price.text));
        Assert.DoesNotContain("Unity ad", log.ToString());
        Host.Reset();
        // With VehSelectionAds at 1 the Unity ad is shown and the flag is cleared, so visits
        // alternate between showing it and not.
        PlayerPrefs.SetInt("VehSelectionAds", 1);
        Shop();
        Assert.Contains("Advertisement.Show: Unity ad", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("VehSelectionAds"));
    }

    [Fact]
    public void ShopBrowsesRoundWithLocks()
    {
        // Vehicle3 at 1 unlocks index 2, so its lock icon is hidden while indices 1 and 3 show it.
        PlayerPrefs.SetInt("Vehicle3", 1);
        var shop = Shop();
        shop.Show_Next();
        Host.Frame();
        Assert.Equal((1, 1), (Shown(shop), PlayerPrefs.GetInt("SelectedTruck")));
        Assert.True(shop.lockedBuses[0].activeSelf);
        Assert.Equal(("500", "Good"), (shop.price.text, shop.topSpeed.text));
        Host.Press(KeyCode.RightArrow);
        Host.Frame();
        Assert.Equal(2, Shown(shop));
        Assert.False(shop.lockedBuses[0].activeSelf);
        // The texts for the shown vehicle are checked only after a frame has run.
        Host.Frame();
        Assert.Equal(("1000", "Best"), (shop.price.text, shop.handling.text));
        // Browsing wraps: two steps forward from index 2 reach 0, and left from 0 reaches 3.
        shop.Show_Next();
        shop.Show_Next();
        Assert.Equal(0, Shown(shop));
        Host.Press(KeyCode.LeftArrow);
        Host.Frame();
        Assert.Equal((3, 3), (Shown(shop), PlayerPrefs.GetInt("SelectedTruck")));
        Assert.True(shop.lockedBuses[0].activeSelf);
        Host.Frame();
        Assert.Equal("2000", shop.price.text);
    }

    [Fact]
    public void VehicleIsBoughtOnlyForMoreThanItsPrice()
    {
        PlayerPrefs.SetInt("totalScore", 500);
        var shop = Shop();
        // With 500 cash the price of 500 is not enough, so the locked dialog opens; while it is
        // open Show_Next does not move off index 1.
        shop.Show_Next();
        shop.UnlockButton();
        Assert.True(shop.diaBusLocked.activeSelf);
        shop.Show_Next();
        Assert.Equal(1, Shown(shop));
        shop.ButtonOK();
        Assert.False(shop.diaBusLocked.activeSelf);
        // With 501 cash, 501 − 500 leaves 1, and the key Vehicle2 records the purchase of index 1.
        PlayerPrefs.SetInt("totalScore", 501);
        shop.UnlockButton();
        Host.Frame();
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("totalScore"), PlayerPrefs.GetInt("Vehicle2")));
        Assert.Equal("1", shop.totalCash.text);
        Assert.False(shop.lockedBuses[0].activeSelf);
    }

    [Fact]
    public void PlayLoadsTheNextLevelOnlyWithAnOpenVehicle()
    {
        var shop = Shop();
        // Index 3 is locked, so Play opens the dialog and loads nothing; index 0 then loads level
        // 2, and Back loads 1.
        shop.Show_Previous();
        shop.Play();
        Assert.True(shop.diaBusLocked.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
        shop.ButtonOK();
        shop.Show_Next();
        shop.Play();
        Assert.Equal(2, Application.loadedLevel);
        shop.BackButton();
        Assert.Equal(1, Application.loadedLevel);
    }
}

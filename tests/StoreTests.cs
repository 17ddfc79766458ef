/*
 * Checks the weapon store, real-money purchases and the top bar. Purchases only go out through the
 * billing layer, whose requested SKU IDs are recorded in a list, and rewards are granted only when
 * a handler's PurchaseSuccessful receives a matching ID. Ownership, cash and the equipped weapon
 * live in PlayerPrefs, so tests write prefs and build a new Game to see the menus load from them.
 * Static flags such as adsRemoved outlive a Game, so tests reset them by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// A weapon counts as owned only when its purchased key, suffixed with the weapon index, holds
    /// exactly 1.
    /// </summary>
    static bool Owned(int weapon) { return PlayerPrefs.GetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + weapon) == 1; }

    /// <summary>
    /// Reads an Animator bool on the first scene object with that name, used to see which tutorial
    /// button is set to pulse.
    /// </summary>
    static bool Anim(string button, string flag) { return Engine.objects.First(g => g.name == button).GetComponent<Animator>().GetBool(flag); }

    /// <summary>
    /// Maps SKU indexes to their IDs in the order given, so the result can be compared with the
    /// recorded request list.
    /// </summary>
    static string[] Skus(params int[] i) { return i.Select(n => PELDERIXInAppPurchases.instance.SKUS[n].ID).ToArray(); }

    [Fact]
    public void StoreBrowsesBuysAndEquipsTheWeaponOfTheNextLevel()
    {
        NewGame();
        // Cash is written to prefs before a new Game is built, because the menu reads the total
        // when it starts.
        PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, 500);
        game = new Game();
        Assert.Equal("500", TextOf("Cash"));
        game.Click("StoreButton");
        Assert.Equal("Hunter Rifle", TextOf("WeaponName"));
        Assert.True(Shown("Equipped") && !Shown("Prev") && !Shown("OfferPack") && Shown("UnlockAll"));
        game.Click("NextWeapon");
        Assert.Equal(new[] { "Scout Rifle", "120", "3", "6", "500" }, new[] { "WeaponName", "Damage", "Zoom", "ClipSize", "Price" }.Select(TextOf));
        Assert.False(Shown("Equipped"));
        // The Scout Rifle costs exactly 500, so buying it takes the 500 total down to 0, both on
        // screen and in prefs.
        game.Click("Buy");
        Assert.Equal("0", TextOf("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt(AnimalsConstants.KEY_TOTAL_CASH));
        Assert.True(Owned(1) && !Shown("Buy") && !Shown("Price"));
        game.Click("Equip");
        Assert.True(Shown("Equipped"));
        Assert.Equal(1, PlayerPrefs.GetInt(AnimalsConstants.KEY_EQUIPED_WEAPON));
        // From weapon 1, three more steps reach index 4, the last weapon, where NextWeapon is
        // hidden and Prev is shown.
        for (int i = 0; i < 3; i++) game.Click("NextWeapon");
        Assert.Equal("Elephant Gun", TextOf("WeaponName"));
        Assert.True(Shown("Buy") && Shown("Prev") && !Shown("NextWeapon"));
        game.Click("Back");
        game.Click("Level1");
        game.Click("OK");
        // Equipping weapon index 1 makes the hunt show Gun2 instead of Gun1.
        Assert.True(Shown("Gun2") && !Shown("Gun1"));

        // With the offer count set to 6, the store shows the offer pack on reopening.
        PlayerPrefs.SetInt(AnimalsConstants.KEY_OFFER1Count, 6);
        game = new Game();
        game.Click("StoreButton");
        Assert.True(Shown("OfferPack") && Shown("Equip"));
        game.Click("NextWeapon");
        Assert.True(Shown("Equipped"));
        game.Click("Back");
        game.Click("Level1");
        game.Click("OK");
        Assert.True(Shown("Gun2") && !Shown("Gun1"));

        // Once indexes 0 to 4 are all owned, the unlock-all button has nothing left to sell and
        // stays hidden.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + i, 1);
        game = new Game();
        game.Click("StoreButton");
        Assert.False(Shown("UnlockAll"));
    }

    [Fact]
    public void StoreTutorialAfterLevelFiveAnimatesBuyEquipAndBack()
    {
        NewGame();
        // Level number 6 starts the store tutorial, with the Buy button pulsing and the Scout
        // Rifle in view.
        AnimalsConstants.totalCash = 700;
        AnimalsConstants.currentLevelNumber = 6;
        SceneManager.LoadSceneAsync("GamePlay");
        game.Wait(0.1f);
        Assert.Equal("Scout Rifle", TextOf("WeaponName"));
        Assert.True(Anim("Buy", "startAnim") && !Anim("Buy", "stopAnim"));
        game.Click("Prev");
        Assert.True(Shown("Equipped"));
        game.Click("NextWeapon");
        game.Click("Buy");
        Assert.True(Anim("Buy", "stopAnim") && !Anim("Buy", "startAnim") && Anim("Equip", "startAnim"));
        // 700 minus the 500 price leaves 200, and the pulse moves from Buy to Equip.
        Assert.Equal(200, AnimalsConstants.totalCash);
        game.Click("Equip");
        Assert.True(Shown("Equipped") && Anim("Back", "startAnim"));
        // The tutorial counts as done only once Back is pressed, not at Equip.
        Assert.Equal(0, PlayerPrefs.GetInt(AnimalsConstants.KEY_IS_STORE_TUTORIAL_DONE));
        game.Click("Back");
        Assert.False(Shown("Store"));
        Assert.Equal(1, PlayerPrefs.GetInt(AnimalsConstants.KEY_IS_STORE_TUTORIAL_DONE));
    }

    [Fact]
    public void PurchasesAskBillingAndGrantOnlyOnSuccess()
    {
        NewGame();
        PlayerPrefs.SetInt(AnimalsConstants.KEY_OFFER1Count, 6);
        PELDERIXInAppPurchases.asked.Clear();
        game.Click("StoreButton");
        game.Click("OfferBuy");
        game.Click("UnlockAll");
        game.Click("PlusCash");
        foreach (var b in new[] { "Bundle1", "Bundle2", "Bundle3", "Bundle4", "RemoveAds" }) game.Click(b);
        // Each click records its SKU in click order: OfferBuy 7, UnlockAll 5, Bundle1 to Bundle4
        // as 0 to 3, and RemoveAds 4. Nothing is granted by the click alone.
        Assert.Equal(Skus(7, 5, 0, 1, 2, 3, 4), PELDERIXInAppPurchases.asked);
        Assert.True(!Owned(1) && Shown("RemoveAds") && !ConsoliPELDERIXUtills.adsRemoved);
        Assert.Equal("0", TextOf("Cash"));

        // Success for SKU 2 takes cash from 0 to 7000, on screen and in prefs.
        Any<CashPacks>().PurchaseSuccessful(Skus(2)[0]);
        Assert.Equal("7000", TextOf("Cash"));
        Assert.Equal(7000, PlayerPrefs.GetInt(AnimalsConstants.KEY_TOTAL_CASH));
        Any<CashPacks>().PurchaseSuccessful(Skus(4)[0]);
        Assert.True(ConsoliPELDERIXUtills.adsRemoved && !Shown("RemoveAds"));
        // The static flag is cleared so that later checks and tests start with ads on.
        ConsoliPELDERIXUtills.adsRemoved = false;

        game.Click("NextWeapon");
        Any<StoreGuiManager>().PurchaseSuccessful(Skus(5)[0]);
        Assert.True(Enumerable.Range(0, 5).All(Owned) && Shown("Equip") && !Shown("UnlockAll"));
        // Weapons 1 to 4 are marked unowned again, and Prev then NextWeapon refresh the view, so
        // the offer grant below is seen on its own.
        for (int i = 1; i < 5; i++) PlayerPrefs.SetInt(AnimalsConstants.KEY_WEAPON_PURCHASED + i, 0);
        game.Click("Prev");
        game.Click("NextWeapon");
        Assert.True(Shown("Buy"));
        Any<OffersManager>().PurchaseSuccessful(Skus(7)[0]);
        Assert.True(Enumerable.Range(0, 5).All(Owned) && Shown("Equip"));
        Assert.Equal(1, PlayerPrefs.GetInt(AnimalsConstants.KEY_OFFER1));

        // In a fresh Game the RemoveAds button stays hidden although the static flag was cleared
        // above, so the removal lasts beyond that flag.
        game = new Game();
        game.Click("PlusCash");
        Assert.False(Shown("RemoveAds"));
    }

    [Fact]
    public void TopBarShowsCashAndXPOpensSettingsAndRewardsTheVideo()
    {
        NewGame();
        PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_CASH, 300);
        PlayerPrefs.SetInt(AnimalsConstants.KEY_TOTAL_XP, 40);
        game = new Game();
        Assert.Equal("300", TextOf("Cash"));
        Assert.Equal("40", TextOf("XP"));
        Assert.False(Shown("SettingsView"));
        game.Click("Settings");
        Assert.Equal("SETTINGS", TextOf("SettingsTitle"));
        // The rewarded video adds 100 cash: 300 becomes 400, in prefs as well.
        game.Click("RewardedVideo");
        Assert.Equal("400", TextOf("Cash"));
        Assert.Equal(400, PlayerPrefs.GetInt(AnimalsConstants.KEY_TOTAL_CASH));
    }

    [Fact]
    public void DearWeaponsAndUnknownSkusGrantNothing()
    {
        NewGame();
        AnimalsConstants.totalCash = 499;
        game.Click("StoreButton");
        game.Click("NextWeapon");
        // 499 is one short of the 500 price, so Buy changes nothing and stays shown.
        game.Click("Buy");
        Assert.Equal(499, AnimalsConstants.totalCash);
        Assert.True(!Owned(1) && Shown("Buy"));

        // An ID that matches no SKU must grant nothing in any of the three handlers.
        Any<CashPacks>().PurchaseSuccessful("sku-unknown");
        Any<OffersManager>().PurchaseSuccessful("sku-unknown");
        Any<StoreGuiManager>().PurchaseSuccessful("sku-unknown");
        Assert.Equal(499, AnimalsConstants.totalCash);
        Assert.True(!Owned(1) && Shown("UnlockAll") && !ConsoliPELDERIXUtills.adsRemoved);
        Assert.Equal(0, PlayerPrefs.GetInt(AnimalsConstants.KEY_OFFER1) + PlayerPrefs.GetInt(AnimalsConstants.KEY_NOADS));
    }
}

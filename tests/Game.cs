/*
 * Drives the game in a simulated scene by building it, stepping frames and feeding keys, taps and
 * clicks through Scene, then checks gamelogic fields, store balances and saved preferences. Fresh
 * wipes preferences in memory and in the file before building, while Restart saves and builds
 * again, so anything saved before a Restart reappears in the new gamelogic. FramesUntil steps
 * frames until a condition holds and fails the test if it never does, and KillNext uses it to kill
 * the nearest monster. Tests run one at a time because they share static state such as PlayerPrefs
 * and the Input lists.
 */
using System;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// A property, so every use searches again and finds the hero of the scene built most recently,
    /// not one from before a Restart.
    /// </summary>
    internal static GameObject hero => GameObject.Find("BaseFemale");
    /// <summary>
    /// The explicit cast throws InvalidCastException if the id names an item that is not a
    /// VirtualCurrency.
    /// </summary>
    internal static int Balance(string id) => ((VirtualCurrency)StoreInfo.GetItemByItemId(id)).GetBalance();

    internal static gamelogic Fresh()
    {
        // Saving the emptied dictionary also overwrites the file, so nothing from an earlier test
        // comes back if the build reads it again.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        return Scene.Build();
    }

    /// <summary>Quits, saving as the host's quit does, and starts again.</summary>
    internal static gamelogic Restart()
    {
        PlayerPrefs.Save();
        return Scene.Build();
    }

    /// <summary>
    /// The condition is checked before each frame, so one that already holds costs no frames.
    /// Otherwise at most `most` frames run and the final Assert fails the test if the condition
    /// still does not hold.
    /// </summary>
    internal static void FramesUntil(Func<bool> done, int most = 3000)
    {
        for (int i = 0; i < most && !done(); i++) Scene.Frames(1);
        Assert.True(done());
    }

    internal static void KillNext(gamelogic g)
    {
        // Keeps a reference to the monster rather than an index, because killing it shifts g.m. It
        // waits until the monster is closer than 3 in z, attacks with space, then gives it 60
        // frames to leave the list.
        GameObject next = g.m[0];
        FramesUntil(() => next.transform.position.z < 3);
        Scene.Key("space");
        FramesUntil(() => !g.m.Contains(next), 60);
    }

    /// <summary>
    /// One frame into a fresh game the fade-in draws a white texture, and 60 frames later it has
    /// ended. The label shows 33.3 ms because 1000 / 30 = 33.3.
    /// </summary>
    [Fact]
    public void StartFadesInShowsFrameTimeOpensStoreAndReappliesSavedChoices()
    {
        var g = Fresh();
        Scene.Frames(1);
        Assert.True(g.fadeIn);
        Assert.Contains(GUI.drawn, d => d.kind == "texture" && d.text.StartsWith("white"));
        Scene.Frames(60);
        Assert.False(g.fadeIn);
        Assert.Contains(GUI.drawn, d => d.kind == "label" && d.text == "33.3 ms (30 fps)");
        Assert.Equal(850, ((VirtualCurrencyPack)StoreInfo.GetItemByItemId("credit_pack_3")).CurrencyAmount);

        // The unlocks are saved before the first Restart so the rebuilt game treats weapon 2 and
        // armor 3 as owned. Only then are the actualize choices kept, unlike the locked weapon in
        // the last test.
        g.Save("weaponUnlocked2x", 1);
        g.Save("armorUnlocked3x", 1);
        g = Restart();
        g.CharacterActualize(7, 0, 0, 0);
        g.WeaponActualize(2);
        g.ArmorActualize(3);
        g = Restart();
        // After the second Restart the saved choices have been applied again, both as IDs and as
        // the matching objects and armor texture in the scene.
        Assert.Equal((1, 7, 7, 2, 3), (g.characterFaceID, g.characterHairID, g.characterHairColorID, g.weaponID, g.armorID));
        Assert.NotNull(GameObject.Find("fb01"));
        Assert.NotNull(GameObject.Find("weapon2"));
        Assert.Null(GameObject.Find("A03_Skirt"));
        Assert.Same(g.txA03leather, GameObject.Find("A03").renderer.material.GetTexture("_MainTex"));
    }

    /// <summary>
    /// Both inputs are tried. The up key lifts the hero above 0.3 within 5 frames, the hero lands
    /// back at y 0 (to 2 decimals) within 60 frames, and then a tap lifts the hero again.
    /// </summary>
    [Fact]
    public void JumpRaisesThePlayerWhoLandsAndJumpsAgain()
    {
        var g = Fresh();
        g.StartGame();
        Scene.Frames(2);
        Scene.Key("up");
        Scene.Frames(5);
        Assert.True(hero.transform.position.y > 0.3f);
        FramesUntil(() => !g.chStateJumping, 60);
        Assert.Equal(0, hero.transform.position.y, 2);
        Scene.Tap(100, 600);
        Scene.Frames(5);
        Assert.True(hero.transform.position.y > 0.3f);
    }

    [Fact]
    public void RunRecyclesFivePiecesAndMonstersKeepComing()
    {
        var g = Fresh();
        // Set before StartGame so lives do not run out during the 900-frame run.
        g.lifeBase = 100;
        g.StartGame();
        var seen = new System.Collections.Generic.HashSet<GameObject>();
        int passed = 0;
        for (int i = 0; i < 900; i++)
        {
            // The two front monsters are captured before the frame so that afterwards the test can
            // tell whether the front one was let through.
            GameObject oldest = g.m.Count > 1 ? g.m[0] : null, next = g.m.Count > 1 ? g.m[1] : null;
            float distance = g.distance, nextZ = next?.transform.position.z ?? 0;
            Scene.Frames(1);
            seen.UnionWith(g.m);
            Assert.Equal(5, g.z.Count);
            if (oldest == null || g.m.Contains(oldest)) continue;
            passed++;
            // When the front monster leaves, the one behind must still have moved toward the hero
            // by at least the distance gained that frame. For example, a gain of 0.5 needs a z
            // drop of at least 0.4999, with 1e-4 allowed for float error.
            Assert.True(nextZ - next.transform.position.z >= g.distance - distance - 1e-4f, "the monster behind the one let through skipped its move");
        }
        Assert.True(g.distance > 140);
        // More than five distinct monsters and at least two passes show that new monsters keep
        // arriving, while the terrain stays at exactly five pieces each frame.
        Assert.True(seen.Count > 5 && passed > 1);
        Assert.Equal(0, hero.transform.position.y, 1);
    }

    /// <summary>
    /// A kill leaves life unchanged and adds 1 gold both to the store balance and to the game's own
    /// gold count.
    /// </summary>
    [Fact]
    public void AttackKillsTheMonsterAndEarnsOneGold()
    {
        var g = Fresh();
        g.StartGame();
        KillNext(g);
        Scene.Frames(10);
        Assert.Equal(1, g.kills);
        Assert.Equal(g.lifeDefault, g.life);
        Assert.Equal(1, Balance("gold"));
        Assert.Equal(1, g.soomlaGolds);
    }

    [Fact]
    public void MonstersLetThroughCostLivesUntilDeathWhichSavesKillsAndUnlocks()
    {
        var g = Fresh();
        g.StartGame();
        KillNext(g);
        // After one kill the remaining monsters get through. At one life left the hero is still
        // alive, and the next one through kills and triggers the end-of-run save.
        FramesUntil(() => g.life == 1);
        Assert.False(g.chStateDead);
        FramesUntil(() => g.chStateDead);
        Assert.Equal(0, g.life);
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("totalKills"));
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("unlockedCharacter"));
        Assert.Equal("1HDeathA", hero.animation.playing);
    }

    /// <summary>
    /// menuState 7 is set directly to show the shop. Until Market.paid is set, a pack purchase adds
    /// nothing; once it is set, each pack credits its amount to both the store and the game's
    /// counters.
    /// </summary>
    [Fact]
    public void ShopPacksGiveNothingUnpaidAndCurrencyWhenPaid()
    {
        var g = Fresh();
        g.menuState = 7;
        Scene.Frames(1);
        Assert.True(Scene.Click("25 gem"));
        Assert.Equal(0, Balance("credit"));
        Market.paid = true;
        Scene.Click("25 gem");
        Scene.Click("1000 gold");
        Assert.Equal((25, 1000), (Balance("credit"), Balance("gold")));
        Assert.Equal((25, 1000), (g.soomlaCredits, g.soomlaGolds));
    }

    [Fact]
    public void LockedItemsGiveNoBonusOwnedAddLivesAndPartsFallBack()
    {
        var g = Fresh();
        g.WeaponActualize(3);
        // A locked weapon is shown, but the last available weapon and the saved weaponID stay 0.
        Assert.Equal((3, 0, 0), (g.weaponID, g.weaponIDLastAvailable, EncryptedPlayerPrefs.GetInt("weaponID")));
        g.armorUnlocked[1] = 1;
        g.ArmorActualize(1);
        g.StartGame();
        // Only owned armor 1 counts, giving 3 lives at the start.
        Assert.Equal(3, g.life);

        g.unlockedCharacter = 1;
        // Out-of-range or still-locked character parts fall back to the values asserted next.
        g.CharacterActualize(-1, 3, 2, 1);
        Assert.Equal((0, 0, 1), (g.characterFaceID, g.characterHairID, g.characterHairColorID));
    }
}

/*
 * Plays the game through its on-screen buttons, found by their label text with Scene.Click, and
 * reuses the GameTests helpers for building, restarting, frame stepping and killing. Menu steps
 * one frame first so the current screen's buttons are drawn before any click. The tests cover
 * starting, pausing, dying, resurrecting, the shop, character and equipment screens, sound and the
 * best distance, and several use Restart to check that a choice was saved.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;
using static GameTests;

public class UiTests
{
    static void Click(params string[] texts)
    {
        // Clicks in the given order and fails with the missing label, so a later label may belong
        // to the screen an earlier click opened.
        foreach (var text in texts) Assert.True(Scene.Click(text), "no button " + text);
    }

    static gamelogic Menu(gamelogic g)
    {
        Scene.Frames(1);
        return g;
    }

    /// <summary>
    /// The first Play click moves to menuState 1 and counts one run. By the time the hero dies, the
    /// main camera must be within 0.1 of the game camera (squared distance under 0.01) with the
    /// same field of view to 1 decimal.
    /// </summary>
    [Fact]
    public void PlayStartsARunWhereMonstersComeDieAndTheCameraMovesToTheGame()
    {
        var g = Menu(Fresh());
        Click("Play");
        Assert.Equal((1, 1), (g.menuState, g.totalRuns));
        KillNext(g);
        Scene.Key("up");
        Scene.Frames(5);
        Assert.True(hero.transform.position.y > 0.3f);
        FramesUntil(() => g.chStateDead);
        Vector3 d = g.MainCam.transform.position - g.GameCam.transform.position;
        Assert.True(d.x * d.x + d.y * d.y + d.z * d.z < 0.01f);
        Assert.Equal(g.GameCam.fieldOfView, g.MainCam.fieldOfView, 1);
    }

    [Fact]
    public void PauseStopsTheWorldAndResumeGoesOn()
    {
        var g = Menu(Fresh());
        Click("Play");
        Scene.Frames(30);
        Click("Pause");
        float distance = g.distance;
        float monster = g.m[0].transform.position.z;
        Scene.Frames(60);
        // Exact equality is intended: during pause neither the distance nor the nearest monster
        // may change by any amount.
        Assert.Equal((distance, monster), (g.distance, g.m[0].transform.position.z));
        Click("Resume");
        Scene.Frames(30);
        Assert.True(g.distance > distance);
    }

    [Fact]
    public void RestartAndMenuAfterDeathFadeOutFirst()
    {
        var g = Menu(Fresh());
        Click("Play");
        FramesUntil(() => g.chStateDead);
        // Restart and Menu only start a fade-out; the run is reset or the menu is shown once the
        // fade ends.
        Click("Restart");
        Assert.True(g.fadeOut);
        FramesUntil(() => !g.fadeOut, 60);
        // After the fade the second run begins at full life, alive and in play state.
        Assert.Equal((2, g.lifeDefault, false, 1), (g.totalRuns, g.life, g.chStateDead, g.menuState));
        FramesUntil(() => g.chStateDead);
        Click("Menu");
        FramesUntil(() => !g.fadeOut, 60);
        Assert.Equal(0, g.menuState);
        Assert.Empty(g.m);
    }

    [Fact]
    public void ResurrectionNeedsGemsThenRunsOnWithOneLife()
    {
        var g = Menu(Fresh());
        Click("Play");
        FramesUntil(() => g.chStateDead);
        // With no gems, the resurrect click leaves the hero dead.
        Click("Resurrect (3 gem)");
        Assert.True(g.chStateDead);
        Market.paid = true;
        StoreInventory.BuyItem("credit_pack_1");
        Click("Resurrect (3 gem)");
        // 22 gems is the 25 from credit_pack_1 minus the 3 the resurrection costs. The hero comes
        // back with one life and the distance then keeps growing.
        Assert.Equal((false, 1, 22), (g.chStateDead, g.life, Balance("credit")));
        float distance = g.distance;
        Scene.Frames(30);
        Assert.True(g.distance > distance + 1);
    }

    [Fact]
    public void PotionIsBoughtForGemsAndHealsALostLife()
    {
        var g = Menu(Fresh());
        // Clicks are made with no gems, so no potion is bought.
        Click("Shop", "Potion (1 gem)");
        Assert.Equal(0, g.potion);
        Market.paid = true;
        Click("25 gem", "Potion (1 gem)");
        // Buying the 25-gem pack and then a potion leaves 1 potion and 24 gems.
        Assert.Equal((1, 24), (g.potion, g.soomlaCredits));
        Click("Back", "Play");
        FramesUntil(() => g.life == g.lifeDefault - 1);
        // The in-game button label carries the potion count. Using a potion restores full life,
        // and with none left the click changes nothing.
        Click("Potion (1)");
        Assert.Equal((g.lifeDefault, 0), (g.life, g.potion));
        FramesUntil(() => g.life == g.lifeDefault - 1);
        Click("Potion (0)");
        Assert.Equal((g.lifeDefault - 1, 0), (g.life, g.potion));
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("potion"));
    }

    [Fact]
    public void CharacterButtonsChangePartsFallBackAndAreKept()
    {
        var g = Fresh();
        // Saving unlockedCharacter and restarting is what makes the character buttons change
        // parts.
        g.Save("unlockedCharacter", 1);
        g = Menu(Restart());
        Click("Character", "Face", "Hair", "Colour");
        Assert.Equal((1, 1, 1), (g.characterFaceID, g.characterHairID, g.characterHairColorID));
        Color hair = GameObject.Find("hair01").renderer.material.GetColor("_Color");
        // The hair material colour is checked channel by channel against 0x75, 0x4C and 0x30
        // divided by 255.
        Assert.Equal((0x75 / 255f, 0x4C / 255f, 0x30 / 255f), (hair.r, hair.g, hair.b));
        Click("Colour");
        // A second Colour click brings the colour ID back to 0, and that value, not the earlier 1,
        // is what survives the Restart.
        Assert.Equal(0, g.characterHairColorID);
        g = Restart();
        Assert.Equal((1, 1, 0), (g.characterFaceID, g.characterHairID, g.characterHairColorID));
        Assert.NotNull(GameObject.Find("hair01"));
    }

    [Fact]
    public void EquipmentPreviewsLockedItemsAndUnlocksThemForGold()
    {
        var g = Menu(Fresh());
        // Without gold, the unlock click previews weapon 1 but leaves it locked, and Back returns
        // to weapon 0.
        Click("Equipment", "Weapon", "Unlock weapon (10 gold)");
        Assert.Equal((1, 0), (g.weaponID, g.weaponUnlocked[1]));
        Click("Back");
        Assert.Equal(0, g.weaponID);

        g.GiveGold(10);
        Click("Equipment", "Armor");
        Assert.Contains(GUI.drawn, d => d.text == "Mercenary");
        Click("Unlock armor (10 gold)", "Back", "Play");
        // With exactly 10 gold the armor unlock spends all of it, and the armor adds to the lives
        // of the next run.
        Assert.Equal((1, 3, 0), (g.armorID, g.life, g.soomlaGolds));
        g = Restart();
        Assert.Equal((1, 1), (g.armorID, g.armorUnlocked[1]));
    }

    [Fact]
    public void SoundButtonFlipsTheVolumeAndIsKept()
    {
        var g = Menu(Fresh());
        // The label names the current state, so clicking it sets mute to 1 and the volume to 0.
        // After a Restart the label reads Sound off, and clicking it restores full volume.
        Click("Sound on");
        Assert.Equal((1, 0f), (g.mute, AudioListener.volume));
        Menu(Restart());
        Assert.Equal(0f, AudioListener.volume);
        Click("Sound off");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void DeathBeyondTheBestDistanceIsTheNewBestAndIsKept()
    {
        var g = Menu(Fresh());
        Click("Play");
        FramesUntil(() => g.chStateDead);
        Click("Menu");
        FramesUntil(() => g.menuState == 0, 60);
        // One more frame is needed so the menu draws the best distance label before it is checked.
        Scene.Frames(1);
        int best = g.highestDistance;
        Assert.True(best > 10);
        Assert.Contains(GUI.drawn, d => d.text == "Best distance " + best);
        Assert.Equal(best, Restart().highestDistance);
    }
}

/*
 * Draws every menu and the in-run overlay with immediate-mode GUI, switching on gamelogic's
 * menuState (0 main, 1 run, 2 pause, 3 character, 4 equipment, 7 shop) and acting on whichever
 * button reports a press this frame. Layout uses a 16 by 8 grid that R scales to the screen, so
 * positions stay proportional at any resolution. Purchases go through Pay, which spends the store
 * balance and then lets gamelogic refresh its copy. Handlers mostly change menuState or call
 * gamelogic, and because the branches are exclusive, the new screen is first drawn on the next
 * OnGUI.
 */
using UnityEngine;
using Soomla.Store;

public class ui : MonoBehaviour
{
    public gamelogic g;

    /// <summary>
    /// Pixel size of one grid cell, recomputed at the start of each OnGUI so a change of screen
    /// size applies at once.
    /// </summary>
    float sX;
    float sY;

    Rect R(float x, float y, float w, float h)
    {
        // At 1280 by 720 a cell is 80 by 90 pixels, so R(1, 1, 4, 1) is x 80, y 90, 320 wide and
        // 90 high.
        return new Rect(sX * x, sY * y, sX * w, sY * h);
    }

    // Takes cost from the store's balance of the currency, or nothing when it does not cover it.
    bool Pay(string currency, int cost, int balance)
    {
        // An equal balance is enough: a cost of 10 against a balance of 10 pays and leaves 0. The
        // balance is the caller's cached gamelogic value, not a fresh store read.
        if (balance < cost)
        {
            return false;
        }
        StoreInventory.TakeItem(currency, cost);
        // Refreshes gamelogic's cached balances so the labels and the next Pay check see the
        // amount after TakeItem.
        g.SoomlaUpdate();
        return true;
    }

    // kind is "weapon" or "armor", which makes the keys that gamelogic.Start reads.
    bool Unlock(string kind, int id, int[] unlocked, float y)
    {
        int price = 10 * id;
        // The order of the checks matters: an owned item draws no button, a locked one draws it,
        // and payment is tried only on the frame it is pressed. The price grows with the index, so
        // id 3 costs 30 gold and id 0 would cost nothing.
        if (unlocked[id] > 0 || !GUI.Button(R(9, y, 6, 1), "Unlock " + kind + " (" + price + " gold)", g.customButton) || !Pay("gold", price, g.soomlaGolds))
        {
            return false;
        }
        // Marks the item owned in the caller's array as well as saving it, so the button is gone
        // from the next frame.
        unlocked[id] = 1;
        g.Save(kind + "Unlocked" + id + "x", 1);
        return true;
    }

    int Next(int i, int last)
    {
        // The last value is inclusive and then wraps to 0, so with last 3 the sequence from 0 is
        // 1, 2, 3, 0.
        return i + 1 > last ? 0 : i + 1;
    }

    void Balances(float y)
    {
        GUI.Label(R(11, y, 4, 0.75f), "Gold " + g.soomlaGolds, g.customLabel);
        GUI.Label(R(11, y + 0.75f, 4, 0.75f), "Gems " + g.soomlaCredits, g.customLabel);
    }

    void MenuButton(float y)
    {
        if (GUI.Button(R(5, y, 6, 0.9f), "Menu", g.customButton))
        {
            g.fadeOutMainMenu = true;
            g.FadeOutStart();
        }
    }

    void OnGUI()
    {
        sX = Screen.width / 16.0f;
        sY = Screen.height / 8.0f;

        if (g.menuState == 0)
        {
            if (GUI.Button(R(1, 1, 4, 1), "Play", g.customButton))
            {
                g.StartGame();
            }
            if (GUI.Button(R(1, 2.25f, 4, 1), "Character", g.customButton))
            {
                g.menuState = 3;
            }
            if (GUI.Button(R(1, 3.5f, 4, 1), "Equipment", g.customButton))
            {
                g.menuState = 4;
            }
            if (GUI.Button(R(1, 4.75f, 4, 1), "Shop", g.customButton))
            {
                g.menuState = 7;
            }
            if (GUI.Button(R(1, 6, 4, 1), g.mute == 0 ? "Sound on" : "Sound off", g.customButton))
            {
                g.mute = 1 - g.mute;
                PlayerPrefs.SetInt("mute", g.mute);
                AudioListener.volume = 1 - g.mute;
            }
            Balances(1);
            GUI.Label(R(11, 2.5f, 4, 0.75f), "Runs " + g.totalRuns, g.customLabel);
            GUI.Label(R(11, 3.25f, 4, 0.75f), "Kills " + g.totalKills, g.customLabel);
            GUI.Label(R(11, 4, 4, 0.75f), "Best distance " + g.highestDistance, g.customLabel);
        }
        else if (g.menuState == 1)
        {
            // Everything stays in the upper half: Update reads taps in the lower half as jump and attack.
            int fontSize = g.customLabel.fontSize;
            // The heart and skull scales only enlarge, and values at or below 1 draw at normal
            // size. The shared customLabel font grows with them and is put back afterwards, since
            // every other label uses the same style.
            float heart = g.upScaleHeart > 1 ? g.upScaleHeart : 1;
            float skull = g.upScaleSkull > 1 ? g.upScaleSkull : 1;
            g.customLabel.fontSize = (int)(fontSize * heart);
            GUI.Label(R(0.5f, 0.25f, 2.5f * heart, 0.75f * heart), "Life " + g.life, g.customLabel);
            g.customLabel.fontSize = (int)(fontSize * skull);
            GUI.Label(R(3.5f, 0.25f, 2.5f * skull, 0.75f * skull), "Kills " + g.kills, g.customLabel);
            g.customLabel.fontSize = fontSize;
            GUI.Label(R(6.5f, 0.25f, 3.5f, 0.75f), "Distance " + (int)g.distance, g.customLabel);

            if (!g.chStateDead)
            {
                // The button is drawn even with no potions, but a press then does nothing because
                // the count is checked after the press.
                if (GUI.Button(R(10.5f, 0.25f, 3, 0.9f), "Potion (" + g.potion + ")", g.customButton) && g.potion > 0)
                {
                    g.Heal();
                }
                if (GUI.Button(R(13.75f, 0.25f, 2, 0.9f), "Pause", g.customButton))
                {
                    g.Pause();
                    g.menuState = 2;
                }
            }
            else
            {
                // Runs on every frame while dead but saves only when the run beats the record. The
                // distance is truncated, so 152.9 is stored as 152.
                if ((int)g.distance > g.highestDistance)
                {
                    g.highestDistance = (int)g.distance;
                    g.Save("highestDistance", g.highestDistance);
                }
                // Pay is reached only on a press, and Resurrection runs only when the gem balance
                // covers resurrectionCost.
                if (GUI.Button(R(5, 1.25f, 6, 0.9f), "Resurrect (" + g.resurrectionCost + " gem)", g.customButton) && Pay("credit", g.resurrectionCost, g.soomlaCredits))
                {
                    g.Resurrection();
                }
                if (GUI.Button(R(5, 2.25f, 6, 0.9f), "Restart", g.customButton))
                {
                    g.fadeOutRestart = true;
                    g.FadeOutStart();
                }
                MenuButton(3.25f);
            }
        }
        else if (g.menuState == 2)
        {
            if (GUI.Button(R(5, 1.25f, 6, 0.9f), "Resume", g.customButton))
            {
                g.UnPause();
                g.menuState = 1;
            }
            MenuButton(2.25f);
        }
        else if (g.menuState == 3)
        {
            if (GUI.Button(R(1, 1, 4, 1), "Character", g.customButton))
            {
                // Only this button passes a character index and zeros for the rest. The other
                // buttons pass -1 with the current face, hair and colour IDs, changing just one of
                // them; the first three cycle up to unlockedCharacter inclusive.
                g.charCharPaginator = Next(g.charCharPaginator, g.unlockedCharacter);
                g.CharacterActualize(g.charCharPaginator, 0, 0, 0);
            }
            if (GUI.Button(R(1, 2.25f, 4, 1), "Face", g.customButton))
            {
                g.charFacePaginator = Next(g.charFacePaginator, g.unlockedCharacter);
                g.CharacterActualize(-1, g.charFacePaginator, g.characterHairID, g.characterHairColorID);
            }
            if (GUI.Button(R(1, 3.5f, 4, 1), "Hair", g.customButton))
            {
                g.charHairPaginator = Next(g.charHairPaginator, g.unlockedCharacter);
                g.CharacterActualize(-1, g.characterFaceID, g.charHairPaginator, g.characterHairColorID);
            }
            if (GUI.Button(R(1, 4.75f, 4, 1), "Colour", g.customButton))
            {
                g.CharacterActualize(-1, g.characterFaceID, g.characterHairID, g.characterHairColorID + 1);
            }
            if (GUI.Button(R(1, 6, 4, 1), "Back", g.customButton))
            {
                g.menuState = 0;
            }
        }
        else if (g.menuState == 4)
        {
            if (GUI.Button(R(1, 1, 4, 1), "Weapon", g.customButton))
            {
                // Cycles over every name in tools, owned or not. The label and Unlock below use
                // g.weaponID, not this paginator.
                g.charWeaponPaginator = Next(g.charWeaponPaginator, g.t.nameWeapon.Count - 1);
                g.WeaponActualize(g.charWeaponPaginator);
            }
            GUI.Label(R(5.5f, 1, 3, 1), g.t.nameWeapon[g.weaponID], g.customLabel);
            if (Unlock("weapon", g.weaponID, g.weaponUnlocked, 1))
            {
                // Re-applies the same weapon now that it is owned.
                g.WeaponActualize(g.weaponID);
            }
            if (GUI.Button(R(1, 2.25f, 4, 1), "Armor", g.customButton))
            {
                g.charArmorPaginator = Next(g.charArmorPaginator, g.t.nameArmor.Count - 1);
                // Armor mirrors the weapon row: it cycles over every armor name, and the label and
                // Unlock follow g.armorID.
                g.ArmorActualize(g.charArmorPaginator);
            }
            GUI.Label(R(5.5f, 2.25f, 3, 1), g.t.nameArmor[g.armorID], g.customLabel);
            if (Unlock("armor", g.armorID, g.armorUnlocked, 2.25f))
            {
                g.ArmorActualize(g.armorID);
            }
            Balances(4);
            if (GUI.Button(R(1, 6, 4, 1), "Back", g.customButton))
            {
                // A locked item that was only previewed gives way to the last owned one.
                g.WeaponActualize(g.weaponIDLastAvailable);
                g.ArmorActualize(g.armorIDLastAvailable);
                g.menuState = 0;
            }
        }
        else if (g.menuState == 7)
        {
            // gamelogic.OnGUI draws the six currency packs above.
            if (GUI.Button(R(1, 5, 4, 1), "Potion (" + g.potionCost + " gem)", g.customButton) && Pay("credit", g.potionCost, g.soomlaCredits))
            {
                // The gem payment has already gone through, so the new potion count is saved at
                // once.
                g.potion++;
                g.Save("potion", g.potion);
            }
            Balances(1);
            if (GUI.Button(R(1, 6.5f, 4, 1), "Back", g.customButton))
            {
                g.menuState = 0;
            }
        }
    }
}

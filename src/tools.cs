/*
 * Holds the weapon and armor names that ui shows and cycles through, and turns a six-digit hex
 * string into an opaque Color.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class tools : MonoBehaviour
{
    public gamelogic g;

    // One name for each of gamelogic's weapon objects, and for cases 0 to 5 of ArmorActualize.
    public List<string> nameWeapon = new List<string> { "Dagger", "Sword", "Axe", "Mace" };
    public List<string> nameArmor = new List<string> { "Civil", "Mercenary", "Rogue", "Thief", "Ranger", "Knight" };

    public Color hexToColor(string hex)
    {
        // Reads two hex digits per channel from index 0, so "FF8000" gives 1, 0.502, 0; fewer than
        // six characters makes Substring throw.
        float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
        float gr = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
        float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
        return new Color(r, gr, b, 1);
    }
}

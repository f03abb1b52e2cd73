/*
 * Holds one standings row's data. CompareTo puts more fighters left first and breaks ties by the
 * lower universe number. For example, (universe 3, 5 left), (universe 2, 5 left) and (universe 4,
 * 7 left) sort as universe 4, 2, 3.
 */
using UnityEngine;

/// <summary>
/// One row of the standings board. Sorts by FightersLeft descending, then Universe ascending.
/// </summary>
public class uniObj : System.IComparable<uniObj>
{
    public uniObj(int universe, int fightersleft, string name, string godname, string angelname, string kainame, string capname, string kills, Sprite image)
    {
        Universe = universe;
        FightersLeft = fightersleft;
        Name = name;
        GodName = godname;
        AngelName = angelname;
        KaiName = kainame;
        capName = capname;
        // Kills is kept as text, not as a number.
        Kills = kills;
        Image = image;
    }

    public int Universe { get; set; }

    public int FightersLeft { get; set; }

    public string Name { get; set; }

    public string GodName { get; set; }

    public string AngelName { get; set; }

    public string KaiName { get; set; }

    public string capName { get; set; }

    public string Kills { get; set; }

    public Sprite Image { get; set; }

    public int CompareTo(uniObj other)
    {
        if (FightersLeft == other.FightersLeft)
        {
            return Universe.CompareTo(other.Universe);
        }
        // The operands are swapped to get descending order.
        return other.FightersLeft.CompareTo(FightersLeft);
    }
}

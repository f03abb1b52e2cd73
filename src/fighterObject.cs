/*
 * Holds one fighter's universe, kill counts, texts, image and erased flag, and defines the order
 * used to rank fighters.
 */
using UnityEngine;

public class fighterObject : System.IComparable<fighterObject>
{
    public fighterObject(int universe, int killcount, int jointkillcount, string name, string info, string jointKillInfo, Sprite image, bool erased)
    {
        Universe = universe;
        KillCount = killcount;
        JointKillCount = jointkillcount;
        Name = name;
        Info = info;
        JointKillInfo = jointKillInfo;
        Image = image;
        Erased = erased;
    } 

    public int Universe { get; set; }

    public int KillCount { get; set; }

    public int JointKillCount { get; set; }

    public string Name { get; set; }

    public string Info { get; set; }

    public string JointKillInfo { get; set; }

    public Sprite Image { get; set; }

    public bool Erased { get; set; }

    /// <summary>
    /// Orders by KillCount descending, then JointKillCount descending, then Name ascending by
    /// culture-sensitive string comparison. For example, (5, 1, "B") comes before (5, 0, "A"), and
    /// (5, 1, "A") comes before (5, 1, "B"). other and Name must not be null.
    /// </summary>
    public int CompareTo(fighterObject other)
    {
        if (KillCount == other.KillCount && JointKillCount == other.JointKillCount)
        {
            return Name.CompareTo(other.Name);
        }
        else if (this.KillCount == other.KillCount)
        {
            return other.JointKillCount.CompareTo(this.JointKillCount);
        }
        else
        {
            return other.KillCount.CompareTo(this.KillCount);
        }
    }

    /// <summary>
    /// Gives, for example, "5 , 1 , B" for 5 kills, 1 joint kill and the name B.
    /// </summary>
    public override string ToString()
    {
        return KillCount.ToString() + " , " + JointKillCount.ToString() + " , " + Name;
    }
}

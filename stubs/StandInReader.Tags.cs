// Stand-in for the reader device, continued: the tags in its field. Not the real device.
using System.Collections.Generic;

public sealed partial class StandInReader
{
    internal readonly List<StandInTag> rgTags = new List<StandInTag>();

    /// <summary>
    /// Places a tag in the reader's field.
    /// </summary>
    public StandInTag PlaceTag(ushort[] rguwEPC, ushort[] rguwTID = null, ushort[] rguwUser = null, uint udwAccessPassword = 0, uint udwKillPassword = 0)
    {
        StandInTag pTag = new StandInTag(rguwEPC, rguwTID, rguwUser, udwAccessPassword, udwKillPassword);
        lock (csState)
        {
            rgTags.Add(pTag);
        }
        return pTag;
    }

    public void RemoveTag(StandInTag pTag)
    {
        lock (csState)
        {
            rgTags.Remove(pTag);
        }
    }

    /// <summary>
    /// The tags that answer: those in the field and not killed.
    /// </summary>
    internal List<StandInTag> TagsInField()
    {
        lock (csState)
        {
            return rgTags.FindAll(t => !t.bKilled);
        }
    }
}

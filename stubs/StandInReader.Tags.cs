// Stand-in for the reader device, continued: the tags in its field. Not the real device.
using System.Collections.Generic;

public sealed partial class StandInReader
{
    internal readonly List<StandInTag> rgTags = new List<StandInTag>();

    /// <summary>
    /// Places a tag in the reader's field; an ASync command running on a port handles it (see
    /// StandInPort.TagPlaced).
    /// </summary>
    public StandInTag PlaceTag(ushort[] rguwEPC, ushort[] rguwTID = null, ushort[] rguwUser = null, uint udwAccessPassword = 0, uint udwKillPassword = 0)
    {
        StandInTag pTag = new StandInTag(rguwEPC, rguwTID, rguwUser, udwAccessPassword, udwKillPassword);
        StandInPort[] rgPortsOpen;
        lock (csState)
        {
            rgTags.Add(pTag);
            rgPortsOpen = rgPorts.ToArray();
        }
        foreach (StandInPort pPort in rgPortsOpen)
        {
            pPort.TagPlaced(pTag);
        }
        return pTag;
    }

    /// <summary>
    /// Takes a tag out of the reader's field.
    /// </summary>
    public void RemoveTag(StandInTag pTag)
    {
        StandInPort[] rgPortsOpen;
        lock (csState)
        {
            rgTags.Remove(pTag);
            rgPortsOpen = rgPorts.ToArray();
        }
        foreach (StandInPort pPort in rgPortsOpen)
        {
            pPort.TagRemoved(pTag);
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

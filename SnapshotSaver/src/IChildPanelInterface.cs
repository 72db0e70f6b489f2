using System.Drawing;

namespace SnapshotSaver
{
    /// <summary>
    /// What a panel hosted in a ucItemPanel shows: its mark image and its detail text.
    /// </summary>
    public interface IChildPanelInterface
    {
        Image Mark { set; }
        string DetailInformation { get; set; }
    }
}

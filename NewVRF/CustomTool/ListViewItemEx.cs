using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Item of Macs_ListView: ItemKey is the indoor index. An item drawn in GrayText is attached
    /// to an outdoor system and cannot be dragged.
    /// </summary>
    public class ListViewItemEx : ListViewItem
    {
        /// <summary>Data key of the item.</summary>
        public string ItemKey = "";
    }
}

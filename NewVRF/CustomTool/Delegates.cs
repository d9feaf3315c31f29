using System;

namespace NewVRF.CustomTool
{
    /// <summary>Raised by Macs_TreeView after list items were dropped on it and added.</summary>
    public delegate void AfterDropEventHandler(object sender, EventArgs e);

    /// <summary>Raised by Macs_ListView after a tree node was dropped back on it.</summary>
    public delegate void AfterItemDropEventHandler(object sender, EventArgs e);

    /// <summary>Raised by Macs_TreeView after a node dragged out of it was removed.</summary>
    public delegate void AfterNodeRemoveHandler(object sender, EventArgs e);
}

namespace NewVRF.CustomTool
{
    /// <summary>Raised by Macs_ListView when an item is selected (with ItemSelectEvent on).</summary>
    public delegate void AfterItemSelectHandler(object sender, EventArgs e);
}

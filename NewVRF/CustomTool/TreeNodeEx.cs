using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Node of Macs_TreeView: NodeKey is the outdoor index of a root node and the indoor index
    /// of a child node.
    /// </summary>
    public class TreeNodeEx : TreeNode
    {
        /// <summary>Data key of the node.</summary>
        public string NodeKey = "";
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Tree of outdoor systems: each root node is an outdoor unit and its children are the
    /// indoor units of that system. Indoor units come in by drag and drop from a Macs_ListView
    /// and can be dragged back out to it.
    /// </summary>
    public class Macs_TreeView : TreeView
    {
        private bool gb_NodeSelectEvent = false;
        private bool gb_NodeRemoveEvent = false;
        private bool gb_NodeDragDropEvent = false;
        /// <summary>Node under the pointer at the last mouse down (the node a drag starts from).</summary>
        private TreeNode g_DownNode = null;

        /// <summary>Raised after dropped list items were added as indoor nodes.</summary>
        public event AfterDropEventHandler AfterDrop;
        /// <summary>Raised after an indoor node taken by a list was removed from the tree.</summary>
        public event AfterNodeRemoveHandler AfterRemove;

        public Macs_TreeView()
        {
            // Drops are always allowed at window level; NodeDragDropEvent decides what is taken.
            this.AllowDrop = true;
        }

        /// <summary>Kept for the callers that set it.</summary>
        public bool NodeSelectEvent
        {
            get { return this.gb_NodeSelectEvent; }
            set { this.gb_NodeSelectEvent = value; }
        }

        /// <summary>True: indoor nodes can be dragged out of the tree onto a Macs_ListView.</summary>
        public bool NodeRemoveEvent
        {
            get { return this.gb_NodeRemoveEvent; }
            set { this.gb_NodeRemoveEvent = value; }
        }

        /// <summary>True: the tree takes the items dragged from a Macs_ListView.</summary>
        public bool NodeDragDropEvent
        {
            get { return this.gb_NodeDragDropEvent; }
            set { this.gb_NodeDragDropEvent = value; }
        }

        /// <summary>The selected node (same as SelectedNode).</summary>
        public TreeNode selectedNode
        {
            get { return this.SelectedNode; }
            set { this.SelectedNode = value; }
        }

        /// <summary>
        /// Keys of the selected system: [0] the outdoor node, then its indoor nodes in order.
        /// With no selection the system of root 0; empty when the tree is empty.
        /// </summary>
        public List<string> selectedNodes
        {
            get
            {
                List<string> lst = new List<string>();
                TreeNode lo_Root = this.SystemRoot();
                if (lo_Root == null) return lst;
                lst.Add(NodeKeyOf(lo_Root));
                foreach (TreeNode lo_Child in lo_Root.Nodes)
                {
                    lst.Add(NodeKeyOf(lo_Child));
                }
                return lst;
            }
        }

        /// <summary>"O" for a selected outdoor node, "I" for an indoor node, "" for none.</summary>
        public string SelectedNodeKind
        {
            get
            {
                if (this.SelectedNode == null) return "";
                return (this.SelectedNode.Parent == null) ? "O" : "I";
            }
        }

        /// <summary>Outdoor node of the selected node (itself for an outdoor node); null for none.</summary>
        public TreeNodeEx selectedNodeParent
        {
            get
            {
                return RootOf(this.SelectedNode) as TreeNodeEx;
            }
        }

        /// <summary>Number of indoor nodes of the selected system (root 0 with no selection).</summary>
        public int selectedChildNos
        {
            get
            {
                TreeNode lo_Root = this.SystemRoot();
                return (lo_Root == null) ? 0 : lo_Root.Nodes.Count;
            }
        }

        /// <summary>Expands outdoor node number value (ignored when out of range).</summary>
        public int NodeExpand
        {
            set
            {
                if (value >= 0 && value < this.Nodes.Count) this.Nodes[value].Expand();
            }
        }

        /// <summary>Selects outdoor node number value (ignored when out of range).</summary>
        public int OutdoorSelect
        {
            set
            {
                if (value >= 0 && value < this.Nodes.Count) this.SelectedNode = this.Nodes[value];
            }
        }

        /// <summary>IsExpanded of each outdoor node in order.</summary>
        public List<bool> NodeExpndStatus()
        {
            List<bool> lst = new List<bool>();
            foreach (TreeNode lo_Root in this.Nodes)
            {
                lst.Add(lo_Root.IsExpanded);
            }
            return lst;
        }

        /// <summary>Appends an outdoor (root) node.</summary>
        public void AddOutdoor(TreeNodeEx po_Node)
        {
            this.Nodes.Add(po_Node);
        }

        /// <summary>Appends an indoor node under outdoor node number pi_OutdoorIndex.</summary>
        public void AddIndoor(int pi_OutdoorIndex, TreeNodeEx po_Node)
        {
            this.Nodes[pi_OutdoorIndex].Nodes.Add(po_Node);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.g_DownNode = this.GetNodeAt(e.Location);
        }

        /// <summary>
        /// Dragging an indoor node offers it to a Macs_ListView. The list that takes it answers
        /// Move and has the tree remove it (Remove_DroppedNode) after its AfterItemDrop.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // Mono names the node under the pointer once it has moved, not the one pressed on.
            TreeNodeEx lo_Node = ((this.g_DownNode != null) ? this.g_DownNode : e.Item) as TreeNodeEx;
            this.g_DownNode = null;
            if (!this.gb_NodeRemoveEvent || lo_Node == null || lo_Node.Parent == null) return;
            // Selected so that selectedNodes names the system of the dragged node while the
            // list's AfterItemDrop runs.
            this.SelectedNode = lo_Node;
            // The result is not used: under Mono DoDragDrop can return Move before the list has
            // handled the drop, so the removal is done when the list takes the node.
            this.DoDragDrop(lo_Node, DragDropEffects.Move);
        }

        /// <summary>
        /// Called by the Macs_ListView that took po_Node (answering Move): removes the node and
        /// raises AfterRemove.
        /// </summary>
        internal void Remove_DroppedNode(TreeNodeEx po_Node)
        {
            if (po_Node.TreeView != this) return;
            po_Node.Remove();
            if (this.AfterRemove != null) this.AfterRemove(this, EventArgs.Empty);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            e.Effect = (this.DroppedItems(e) != null) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effect = (this.DroppedItems(e) != null) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragOver(e);
        }

        /// <summary>
        /// Adds the dropped list items as indoor nodes of the outdoor node dropped on (root 0
        /// when dropped elsewhere), marks the items attached, expands the root, raises AfterDrop.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            ListViewItemEx[] lo_Items = this.DroppedItems(e);
            if (lo_Items == null)
            {
                e.Effect = DragDropEffects.None;
                base.OnDragDrop(e);
                return;
            }
            TreeNode lo_Root = RootOf(this.GetNodeAt(this.PointToClient(new Point(e.X, e.Y))));
            if (lo_Root == null) lo_Root = this.Nodes[0];
            foreach (ListViewItemEx lo_Item in lo_Items)
            {
                if (!HasChildKey(lo_Root, lo_Item.ItemKey))
                {
                    TreeNodeEx lo_Node = new TreeNodeEx();
                    lo_Node.Text = lo_Item.Text;
                    lo_Node.NodeKey = lo_Item.ItemKey;
                    lo_Node.Tag = lo_Item.Tag;
                    lo_Root.Nodes.Add(lo_Node);
                }
                lo_Item.ForeColor = SystemColors.GrayText;
            }
            lo_Root.Expand();
            // A selection in another system moves to the root dropped on, so that selectedNodes
            // names the system that took the units while AfterDrop runs.
            if (RootOf(this.SelectedNode) != lo_Root) this.SelectedNode = lo_Root;
            e.Effect = DragDropEffects.Move;
            base.OnDragDrop(e);
            if (this.AfterDrop != null) this.AfterDrop(this, EventArgs.Empty);
        }

        /// <summary>The dragged list items, or null when the tree does not take this drag.</summary>
        private ListViewItemEx[] DroppedItems(DragEventArgs e)
        {
            if (!this.gb_NodeDragDropEvent || this.Nodes.Count == 0 || e.Data == null) return null;
            if (!e.Data.GetDataPresent(typeof(ListViewItemEx[]))) return null;
            return e.Data.GetData(typeof(ListViewItemEx[])) as ListViewItemEx[];
        }

        /// <summary>Outdoor node of the selection, root 0 without one, null for an empty tree.</summary>
        private TreeNode SystemRoot()
        {
            if (this.SelectedNode != null) return RootOf(this.SelectedNode);
            return (this.Nodes.Count > 0) ? this.Nodes[0] : null;
        }

        /// <summary>Root node above po_Node (po_Node itself for a root); null for null.</summary>
        private static TreeNode RootOf(TreeNode po_Node)
        {
            if (po_Node == null) return null;
            while (po_Node.Parent != null)
            {
                po_Node = po_Node.Parent;
            }
            return po_Node;
        }

        private static string NodeKeyOf(TreeNode po_Node)
        {
            TreeNodeEx lo_Node = po_Node as TreeNodeEx;
            return (lo_Node == null) ? "" : lo_Node.NodeKey;
        }

        private static bool HasChildKey(TreeNode po_Root, string ps_Key)
        {
            foreach (TreeNode lo_Child in po_Root.Nodes)
            {
                if (NodeKeyOf(lo_Child) == ps_Key) return true;
            }
            return false;
        }
    }
}

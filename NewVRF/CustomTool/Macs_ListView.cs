using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// List of indoor units. Free units can be dragged onto a Macs_TreeView; indoor nodes of
    /// the tree can be dropped back. An item drawn in GrayText is attached to a system.
    /// </summary>
    public class Macs_ListView : ListView
    {
        private bool gb_DropAvailable = false;
        private bool gb_ItemSelectEvent = false;
        private int gi_ParentOutdrForm = 0;
        private int gi_ExceptIndoor = 0;
        private string gs_DroppedItemKey = "";
        private string gs_DroppedItemIndex = "-1";

        /// <summary>Raised after an indoor node of a Macs_TreeView was dropped on the list.</summary>
        public event AfterItemDropEventHandler AfterItemDrop;

        /// <summary>Raised when an item is selected and ItemSelectEvent is on.</summary>
        public event AfterItemSelectHandler AfterItemeSelectd;

        /// <summary>Raised when the check of an item changes.</summary>
        public event ItemCheckedEventHandler ListViewItemChecked;

        public Macs_ListView()
        {
            this.View = View.Details;
            this.HeaderStyle = ColumnHeaderStyle.None;
            this.FullRowSelect = true;
            this.HideSelection = false;
            this.Columns.Add("", 200);
            // Drops are always allowed at window level; DropAvailable decides what is taken.
            this.AllowDrop = true;
        }

        /// <summary>True: items can be dragged out and indoor nodes dropped back.</summary>
        public bool DropAvailable
        {
            get { return this.gb_DropAvailable; }
            set { this.gb_DropAvailable = value; }
        }

        /// <summary>Kept for the callers that set it.</summary>
        public bool ItemSelectEvent
        {
            get { return this.gb_ItemSelectEvent; }
            set { this.gb_ItemSelectEvent = value; }
        }

        /// <summary>Shows check boxes (CheckBoxes).</summary>
        public bool AddcheckBox
        {
            get { return this.CheckBoxes; }
            set { this.CheckBoxes = value; }
        }

        /// <summary>Kept for the callers that set it (1 on the outdoor dialog).</summary>
        public int ParentOutdrForm
        {
            get { return this.gi_ParentOutdrForm; }
            set { this.gi_ParentOutdrForm = value; }
        }

        /// <summary>
        /// Outdoor index whose indoor units DataSourse lists as attached; 0 lists free units only.
        /// </summary>
        public int ExceptIndoor
        {
            get { return this.gi_ExceptIndoor; }
            set { this.gi_ExceptIndoor = value; }
        }

        /// <summary>NodeKey of the last indoor node dropped on the list.</summary>
        public string droppedItemKey
        {
            get { return this.gs_DroppedItemKey; }
        }

        /// <summary>Index (as text) of the item with that key; "-1" when the list has none.</summary>
        public string droppedItemIndex
        {
            get { return this.gs_DroppedItemIndex; }
        }

        /// <summary>
        /// Fills the list from the indoor table: units of no system, and those of ExceptIndoor
        /// as attached. Units of other systems are left out; null clears the list.
        /// </summary>
        public DataTable DataSourse
        {
            set
            {
                this.BeginUpdate();
                this.Items.Clear();
                if (value != null)
                {
                    bool lb_xModel = value.Columns.Contains("xModel");
                    bool lb_Outdr = value.Columns.Contains("Outdr_Index");
                    foreach (DataRow ldr in value.Rows)
                    {
                        if (ldr.RowState == DataRowState.Deleted) continue;
                        int li_Outdr = lb_Outdr ? STC_GLB.Cnvrt_int(0, ldr["Outdr_Index"].ToString()) : 0;
                        if (li_Outdr != 0 && li_Outdr != this.gi_ExceptIndoor) continue;
                        ListViewItemEx lo_Item = new ListViewItemEx();
                        lo_Item.Text = ldr["INDR_UName"].ToString();
                        if (lb_xModel) lo_Item.Text += "  " + ldr["xModel"].ToString();
                        lo_Item.ItemKey = ldr["INDR_Index"].ToString();
                        if (li_Outdr != 0) lo_Item.ForeColor = SystemColors.GrayText;
                        this.Items.Add(lo_Item);
                    }
                }
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Puts po_Item, as not attached, in place of the item at pi_Index; an index outside
        /// the list (-1 from droppedItemIndex) appends it.
        /// </summary>
        public void ModifyListviewItem(int pi_Index, ListViewItemEx po_Item)
        {
            po_Item.ForeColor = this.ForeColor;
            if (pi_Index < 0 || pi_Index >= this.Items.Count)
            {
                this.Items.Add(po_Item);
                return;
            }
            if (this.Items[pi_Index] == po_Item) return;
            this.BeginUpdate();
            this.Items.RemoveAt(pi_Index);
            this.Items.Insert(pi_Index, po_Item);
            this.EndUpdate();
        }

        /// <summary>The selected item (null when none).</summary>
        public ListViewItemEx selectedItemData
        {
            get { return (this.SelectedItems.Count == 0) ? null : (ListViewItemEx)this.SelectedItems[0]; }
        }

        /// <summary>Selects the item at the index (which raises AfterItemeSelectd).</summary>
        public int selectItem
        {
            set
            {
                if (value < 0 || value >= this.Items.Count) return;
                this.SelectedItems.Clear();
                this.Items[value].Selected = true;
                this.Items[value].EnsureVisible();
            }
        }

        public void AddItem(ListViewItemEx po_Item)
        {
            this.Items.Add(po_Item);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.gb_ItemSelectEvent && this.SelectedItems.Count > 0 && this.AfterItemeSelectd != null) this.AfterItemeSelectd(this, e);
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            if (this.ListViewItemChecked != null) this.ListViewItemChecked(this, e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The one column spans the list so that the texts are not cut short.
            if (this.Columns.Count > 0) this.Columns[0].Width = Math.Max(this.ClientSize.Width - SystemInformation.VerticalScrollBarWidth, 50);
        }

        /// <summary>Dragging offers the selected items that are not attached (ListViewItemEx[]).</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!this.gb_DropAvailable) return;
            List<ListViewItemEx> lst = new List<ListViewItemEx>();
            ListViewItem lo_Dragged = e.Item as ListViewItem;
            if (lo_Dragged != null && !lo_Dragged.Selected)
            {
                // An item dragged without being selected goes alone.
                if (lo_Dragged is ListViewItemEx && !IsAttached(lo_Dragged)) lst.Add((ListViewItemEx)lo_Dragged);
            }
            else
            {
                foreach (ListViewItem lo_Item in this.SelectedItems)
                {
                    if (lo_Item is ListViewItemEx && !IsAttached(lo_Item)) lst.Add((ListViewItemEx)lo_Item);
                }
            }
            if (lst.Count == 0) return;
            this.DoDragDrop(lst.ToArray(), DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            e.Effect = (this.DroppedNode(e) != null) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragEnter(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effect = (this.DroppedNode(e) != null) ? DragDropEffects.Move : DragDropEffects.None;
            base.OnDragOver(e);
        }

        /// <summary>
        /// Takes an indoor node back: sets droppedItemKey / droppedItemIndex, shows the item as
        /// not attached, raises AfterItemDrop, answers Move and has the tree remove the node.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            TreeNodeEx lo_Node = this.DroppedNode(e);
            if (lo_Node == null)
            {
                e.Effect = DragDropEffects.None;
                base.OnDragDrop(e);
                return;
            }
            this.gs_DroppedItemKey = lo_Node.NodeKey;
            int li_Index = -1;
            foreach (ListViewItem lo_Item in this.Items)
            {
                ListViewItemEx lo_Ex = lo_Item as ListViewItemEx;
                if (lo_Ex != null && lo_Ex.ItemKey == lo_Node.NodeKey)
                {
                    li_Index = lo_Item.Index;
                    lo_Item.ForeColor = this.ForeColor;
                    break;
                }
            }
            this.gs_DroppedItemIndex = li_Index.ToString();
            e.Effect = DragDropEffects.Move;
            base.OnDragDrop(e);
            if (this.AfterItemDrop != null) this.AfterItemDrop(this, EventArgs.Empty);
            Macs_TreeView lo_Tree = lo_Node.TreeView as Macs_TreeView;
            if (lo_Tree != null) lo_Tree.Remove_DroppedNode(lo_Node);
        }

        /// <summary>The dragged indoor node, or null when the list does not take this drag.</summary>
        private TreeNodeEx DroppedNode(DragEventArgs e)
        {
            if (!this.gb_DropAvailable || e.Data == null) return null;
            if (!e.Data.GetDataPresent(typeof(TreeNodeEx))) return null;
            TreeNodeEx lo_Node = e.Data.GetData(typeof(TreeNodeEx)) as TreeNodeEx;
            if (lo_Node == null || lo_Node.Parent == null) return null;
            return lo_Node;
        }

        /// <summary>True when the item is drawn in GrayText (attached to a system).</summary>
        private static bool IsAttached(ListViewItem po_Item)
        {
            return po_Item.ForeColor.ToArgb() == SystemColors.GrayText.ToArgb();
        }
    }
}

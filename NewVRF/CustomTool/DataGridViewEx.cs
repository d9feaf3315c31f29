using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// Read-only grid of the screens: AutoFocusOut gives the focus back to the form after a click,
    /// IsSetColor colours every second row.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        /// <summary>True: a clicked cell does not keep the focus (no edit caret in the grid).</summary>
        public bool AutoFocusOut { get; set; }

        /// <summary>True: every second row has a light background.</summary>
        public bool IsSetColor { get; set; }

        public DataGridViewEx()
        {
            this.ReadOnly = true;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (this.AutoFocusOut && this.Parent != null) this.Parent.Focus();
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (this.IsSetColor && e.RowIndex >= 0 && e.RowIndex < this.Rows.Count)
            {
                this.Rows[e.RowIndex].DefaultCellStyle.BackColor = (e.RowIndex % 2 == 1) ? Color.FromArgb(237, 244, 243) : Color.White;
            }
            base.OnRowPrePaint(e);
        }
    }
}

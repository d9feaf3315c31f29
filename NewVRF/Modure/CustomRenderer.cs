using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    /// <summary>
    /// Renderer of the screens' tool strips: the strip's background image shows through (no
    /// border), a button under the mouse or pressed gets a light frame.
    /// </summary>
    public class CustomRenderer : ToolStripProfessionalRenderer
    {
        public CustomRenderer()
        {
            this.RoundedEdges = false;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton lo_Btn = e.Item as ToolStripButton;
            if (lo_Btn == null || !(lo_Btn.Selected || lo_Btn.Pressed || lo_Btn.Checked)) return;
            Rectangle lo_Rect = new Rectangle(0, 0, e.Item.Width - 1, e.Item.Height - 1);
            using (Brush lo_Brush = new SolidBrush(Color.FromArgb(lo_Btn.Pressed ? 120 : 60, Color.SteelBlue)))
            using (Pen lo_Pen = new Pen(Color.SteelBlue))
            {
                e.Graphics.FillRectangle(lo_Brush, lo_Rect);
                e.Graphics.DrawRectangle(lo_Pen, lo_Rect);
            }
        }
    }
}

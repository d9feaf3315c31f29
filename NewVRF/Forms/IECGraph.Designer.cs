namespace NewVRF.Forms
{
    partial class IECGraph
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.cIEC = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblSafe = new System.Windows.Forms.Label();
            this.btnPlot = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cIEC)).BeginInit();
            this.SuspendLayout();
            // 
            // cIEC
            // 
            this.cIEC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.cIEC.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.cIEC.Legends.Add(legend1);
            this.cIEC.Location = new System.Drawing.Point(12, 12);
            this.cIEC.Name = "cIEC";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.cIEC.Series.Add(series1);
            this.cIEC.Size = new System.Drawing.Size(560, 300);
            this.cIEC.TabIndex = 0;
            this.cIEC.Text = "chart - IEC";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(441, 330);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblSafe
            // 
            this.lblSafe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSafe.AutoSize = true;
            this.lblSafe.Location = new System.Drawing.Point(21, 330);
            this.lblSafe.Name = "lblSafe";
            this.lblSafe.Size = new System.Drawing.Size(10, 13);
            this.lblSafe.TabIndex = 2;
            this.lblSafe.Text = "-";
            // 
            // btnPlot
            // 
            this.btnPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlot.Location = new System.Drawing.Point(349, 330);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(75, 23);
            this.btnPlot.TabIndex = 3;
            this.btnPlot.Text = "TEST";
            this.btnPlot.UseVisualStyleBackColor = true;
            // 
            // IECGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.btnPlot);
            this.Controls.Add(this.lblSafe);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cIEC);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "IECGraph";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Graph";
            ((System.ComponentModel.ISupportInitialize)(this.cIEC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataVisualization.Charting.Chart cIEC;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblSafe;
        private System.Windows.Forms.Button btnPlot;
    }
}

namespace TouchscreenWF
{
    partial class TouchForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblHintergrund = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pbBuzzer = new System.Windows.Forms.PictureBox();
            this.lblBuzzer = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzer)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1 (Reiter unsichtbar: flache Knöpfe mit Höhe 1)
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1280, 800);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1 (Hintergrundauswahl)
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Black;
            this.tabPage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPage1.Controls.Add(this.flowLayoutPanel1);
            this.tabPage1.Controls.Add(this.lblHintergrund);
            this.tabPage1.Location = new System.Drawing.Point(4, 5);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1272, 791);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Hintergrund";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(30, 10, 30, 10);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // lblHintergrund
            // 
            this.lblHintergrund.BackColor = System.Drawing.Color.Transparent;
            this.lblHintergrund.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHintergrund.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold);
            this.lblHintergrund.Name = "lblHintergrund";
            this.lblHintergrund.Size = new System.Drawing.Size(1272, 110);
            this.lblHintergrund.TabIndex = 0;
            this.lblHintergrund.Text = "Wähle deinen Hintergrund";
            this.lblHintergrund.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage3 (virtueller Buzzer)
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Black;
            this.tabPage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPage3.Controls.Add(this.pbBuzzer);
            this.tabPage3.Controls.Add(this.lblBuzzer);
            this.tabPage3.Location = new System.Drawing.Point(4, 5);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1272, 791);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Buzzer";
            this.tabPage3.Resize += new System.EventHandler(this.tabPage3_Resize);
            // 
            // pbBuzzer
            // 
            this.pbBuzzer.BackColor = System.Drawing.Color.Transparent;
            this.pbBuzzer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbBuzzer.Name = "pbBuzzer";
            this.pbBuzzer.Size = new System.Drawing.Size(400, 400);
            this.pbBuzzer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBuzzer.TabIndex = 1;
            this.pbBuzzer.TabStop = false;
            this.pbBuzzer.Click += new System.EventHandler(this.pbBuzzer_Click);
            this.pbBuzzer.Paint += new System.Windows.Forms.PaintEventHandler(this.pbBuzzer_Paint);
            this.pbBuzzer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbBuzzer_MouseDown);
            this.pbBuzzer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbBuzzer_MouseUp);
            // 
            // lblBuzzer
            // 
            this.lblBuzzer.BackColor = System.Drawing.Color.Transparent;
            this.lblBuzzer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBuzzer.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold);
            this.lblBuzzer.Name = "lblBuzzer";
            this.lblBuzzer.Size = new System.Drawing.Size(1272, 110);
            this.lblBuzzer.TabIndex = 0;
            this.lblBuzzer.Text = "Drück den Buzzer!";
            this.lblBuzzer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TouchForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "TouchForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Touchscreen";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblHintergrund;
        private System.Windows.Forms.PictureBox pbBuzzer;
        private System.Windows.Forms.Label lblBuzzer;
    }
}

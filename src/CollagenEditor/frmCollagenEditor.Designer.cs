namespace CollagenEditor
{
    partial class frmCollagenEditor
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
            this.components = new System.ComponentModel.Container();
            this.pbVorschau = new System.Windows.Forms.PictureBox();
            this.grpReihenfolge = new System.Windows.Forms.GroupBox();
            this.pnlReihenfolge = new System.Windows.Forms.Panel();
            this.grpFestivalCode = new System.Windows.Forms.GroupBox();
            this.chkFestivalCode = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFestivalCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nudSchriftgroesse = new System.Windows.Forms.NumericUpDown();
            this.btnFarbe = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblHinweis = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbVorschau)).BeginInit();
            this.grpReihenfolge.SuspendLayout();
            this.grpFestivalCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSchriftgroesse)).BeginInit();
            this.SuspendLayout();
            // 
            // pbVorschau
            // 
            this.pbVorschau.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbVorschau.BackColor = System.Drawing.Color.DimGray;
            this.pbVorschau.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pbVorschau.Location = new System.Drawing.Point(12, 12);
            this.pbVorschau.Name = "pbVorschau";
            this.pbVorschau.Size = new System.Drawing.Size(760, 537);
            this.pbVorschau.TabStop = false;
            this.pbVorschau.Paint += new System.Windows.Forms.PaintEventHandler(this.pbVorschau_Paint);
            this.pbVorschau.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbVorschau_MouseClick);
            this.pbVorschau.Resize += new System.EventHandler((s, e) => this.pbVorschau.Invalidate());
            // 
            // grpReihenfolge
            // 
            this.grpReihenfolge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReihenfolge.Controls.Add(this.pnlReihenfolge);
            this.grpReihenfolge.Location = new System.Drawing.Point(784, 12);
            this.grpReihenfolge.Name = "grpReihenfolge";
            this.grpReihenfolge.Size = new System.Drawing.Size(288, 230);
            this.grpReihenfolge.Text = "Reihenfolge der Fotos";
            // 
            // pnlReihenfolge
            // 
            this.pnlReihenfolge.AutoScroll = true;
            this.pnlReihenfolge.Location = new System.Drawing.Point(6, 19);
            this.pnlReihenfolge.Size = new System.Drawing.Size(276, 204);
            this.pnlReihenfolge.Name = "pnlReihenfolge";
            // 
            // grpFestivalCode
            // 
            this.grpFestivalCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFestivalCode.Controls.Add(this.chkFestivalCode);
            this.grpFestivalCode.Controls.Add(this.label1);
            this.grpFestivalCode.Controls.Add(this.txtFestivalCode);
            this.grpFestivalCode.Controls.Add(this.label2);
            this.grpFestivalCode.Controls.Add(this.nudSchriftgroesse);
            this.grpFestivalCode.Controls.Add(this.btnFarbe);
            this.grpFestivalCode.Controls.Add(this.lblPosition);
            this.grpFestivalCode.Location = new System.Drawing.Point(784, 252);
            this.grpFestivalCode.Name = "grpFestivalCode";
            this.grpFestivalCode.Size = new System.Drawing.Size(288, 200);
            this.grpFestivalCode.Text = "Festival Code";
            // 
            // chkFestivalCode
            // 
            this.chkFestivalCode.AutoSize = true;
            this.chkFestivalCode.Location = new System.Drawing.Point(10, 22);
            this.chkFestivalCode.Name = "chkFestivalCode";
            this.chkFestivalCode.Text = "Festival Code anzeigen";
            this.chkFestivalCode.CheckedChanged += new System.EventHandler(this.festivalCode_Changed);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 55);
            this.label1.Name = "label1";
            this.label1.Text = "Text:";
            // 
            // txtFestivalCode
            // 
            this.txtFestivalCode.Location = new System.Drawing.Point(100, 52);
            this.txtFestivalCode.Name = "txtFestivalCode";
            this.txtFestivalCode.Size = new System.Drawing.Size(176, 20);
            this.txtFestivalCode.TextChanged += new System.EventHandler(this.festivalCode_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 88);
            this.label2.Name = "label2";
            this.label2.Text = "Schriftgröße (px):";
            // 
            // nudSchriftgroesse
            // 
            this.nudSchriftgroesse.Location = new System.Drawing.Point(150, 85);
            this.nudSchriftgroesse.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudSchriftgroesse.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudSchriftgroesse.Name = "nudSchriftgroesse";
            this.nudSchriftgroesse.Size = new System.Drawing.Size(70, 20);
            this.nudSchriftgroesse.Value = new decimal(new int[] { 40, 0, 0, 0 });
            this.nudSchriftgroesse.ValueChanged += new System.EventHandler(this.festivalCode_Changed);
            // 
            // btnFarbe
            // 
            this.btnFarbe.Location = new System.Drawing.Point(10, 118);
            this.btnFarbe.Name = "btnFarbe";
            this.btnFarbe.Size = new System.Drawing.Size(120, 26);
            this.btnFarbe.Text = "Schriftfarbe";
            this.btnFarbe.UseVisualStyleBackColor = false;
            this.btnFarbe.Click += new System.EventHandler(this.btnFarbe_Click);
            // 
            // lblPosition
            // 
            this.lblPosition.Location = new System.Drawing.Point(10, 155);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(270, 36);
            this.lblPosition.Text = "Position: Klick in die Vorschau";
            // 
            // lblHinweis
            // 
            this.lblHinweis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHinweis.Location = new System.Drawing.Point(784, 462);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new System.Drawing.Size(288, 40);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(872, 519);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 30);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbbrechen.Location = new System.Drawing.Point(977, 519);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(95, 30);
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            // 
            // frmCollagenEditor
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(1084, 561);
            this.Controls.Add(this.pbVorschau);
            this.Controls.Add(this.grpReihenfolge);
            this.Controls.Add(this.grpFestivalCode);
            this.Controls.Add(this.lblHinweis);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbbrechen);
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmCollagenEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Collagen Editor";
            ((System.ComponentModel.ISupportInitialize)(this.pbVorschau)).EndInit();
            this.grpReihenfolge.ResumeLayout(false);
            this.grpFestivalCode.ResumeLayout(false);
            this.grpFestivalCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSchriftgroesse)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pbVorschau;
        private System.Windows.Forms.GroupBox grpReihenfolge;
        private System.Windows.Forms.Panel pnlReihenfolge;
        private System.Windows.Forms.GroupBox grpFestivalCode;
        private System.Windows.Forms.CheckBox chkFestivalCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFestivalCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudSchriftgroesse;
        private System.Windows.Forms.Button btnFarbe;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblHinweis;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}

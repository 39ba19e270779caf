namespace CanonSDKTutorial
{
    partial class MainForm
    {
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CameraListBox = new System.Windows.Forms.ListBox();
            this.InitGroupBox = new System.Windows.Forms.GroupBox();
            this.SettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.SaveFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.Einstellungen = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.btnModeNacht = new System.Windows.Forms.Button();
            this.btnModeWolkig = new System.Windows.Forms.Button();
            this.btnModeTag = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.button10 = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pbStatusKamera = new System.Windows.Forms.PictureBox();
            this.pbStatusBuzzer = new System.Windows.Forms.PictureBox();
            this.pbStatusToner = new System.Windows.Forms.PictureBox();
            this.pbStatusAnzahlBilder = new System.Windows.Forms.PictureBox();
            this.pbStatusCollage = new System.Windows.Forms.PictureBox();
            this.btnModeRueck = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pbStartbildschirm = new System.Windows.Forms.PictureBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pbBerechnetBildschirm = new System.Windows.Forms.PictureBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.btnColor = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.pbCountdown4 = new System.Windows.Forms.PictureBox();
            this.pbCountdown5 = new System.Windows.Forms.PictureBox();
            this.pbCountdown2 = new System.Windows.Forms.PictureBox();
            this.pbCountdown3 = new System.Windows.Forms.PictureBox();
            this.pbCountdown1 = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pbStatusXAMPP = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button11 = new System.Windows.Forms.Button();
            this.pbStatusFTP = new System.Windows.Forms.PictureBox();
            this.button12 = new System.Windows.Forms.Button();
            this.LiveViewPicBox = new System.Windows.Forms.PictureBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pbStatusDelete = new System.Windows.Forms.PictureBox();
            this.pbStatusCopy = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnUSBcopy = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.pbBuzzerPressedAuswahl = new System.Windows.Forms.PictureBox();
            this.pbBuzzerNormalAuswahl = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.GreenscreenSwitch = new Siticone.UI.WinForms.SiticoneWinToggleSwith();
            this.label20 = new System.Windows.Forms.Label();
            this.CustomCheckBox1 = new Siticone.UI.WinForms.SiticoneCustomCheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pbStatusVersion = new System.Windows.Forms.PictureBox();
            this.btnRegistrieren = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.pbStatusErrorLog = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.SessionButton = new System.Windows.Forms.Button();
            this.btnStartBooth = new System.Windows.Forms.Button();
            this.btn_ErrorLog = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.InitGroupBox.SuspendLayout();
            this.SettingsGroupBox.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.Einstellungen.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LiveViewPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusKamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusAnzahlBilder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusBuzzer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusCollage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusToner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusXAMPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusFTP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusErrorLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartbildschirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBerechnetBildschirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzerNormalAuswahl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzerPressedAuswahl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1066, 761);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.InitGroupBox);
            this.tabPage1.Controls.Add(this.SettingsGroupBox);
            this.tabPage1.Controls.Add(this.btnStartBooth);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.Einstellungen);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1058, 735);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Veranstaltungen";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // InitGroupBox
            // 
            this.InitGroupBox.Controls.Add(this.CameraListBox);
            this.InitGroupBox.Controls.Add(this.SessionButton);
            this.InitGroupBox.Controls.Add(this.button8);
            this.InitGroupBox.Controls.Add(this.pbStatusKamera);
            this.InitGroupBox.Location = new System.Drawing.Point(8, 8);
            this.InitGroupBox.Name = "InitGroupBox";
            this.InitGroupBox.Size = new System.Drawing.Size(330, 170);
            this.InitGroupBox.TabIndex = 0;
            this.InitGroupBox.Text = "Kamera";
            // 
            // CameraListBox
            // 
            this.CameraListBox.FormattingEnabled = true;
            this.CameraListBox.Location = new System.Drawing.Point(12, 22);
            this.CameraListBox.Name = "CameraListBox";
            this.CameraListBox.Size = new System.Drawing.Size(306, 95);
            this.CameraListBox.TabIndex = 0;
            // 
            // SessionButton
            // 
            this.SessionButton.Location = new System.Drawing.Point(12, 124);
            this.SessionButton.Name = "SessionButton";
            this.SessionButton.Size = new System.Drawing.Size(130, 34);
            this.SessionButton.TabIndex = 1;
            this.SessionButton.Text = "Verbinden";
            this.SessionButton.UseVisualStyleBackColor = true;
            this.SessionButton.Click += new System.EventHandler(this.SessionButton_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(150, 124);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(130, 34);
            this.button8.TabIndex = 2;
            this.button8.Text = "Aktualisieren";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // pbStatusKamera
            // 
            this.pbStatusKamera.Location = new System.Drawing.Point(292, 131);
            this.pbStatusKamera.Name = "pbStatusKamera";
            this.pbStatusKamera.Size = new System.Drawing.Size(20, 20);
            this.pbStatusKamera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusKamera.TabIndex = 3;
            this.pbStatusKamera.TabStop = false;
            // 
            // SettingsGroupBox
            // 
            this.SettingsGroupBox.Controls.Add(this.btnModeTag);
            this.SettingsGroupBox.Controls.Add(this.btnModeWolkig);
            this.SettingsGroupBox.Controls.Add(this.btnModeNacht);
            this.SettingsGroupBox.Controls.Add(this.btnModeRueck);
            this.SettingsGroupBox.Enabled = false;
            this.SettingsGroupBox.Location = new System.Drawing.Point(8, 184);
            this.SettingsGroupBox.Name = "SettingsGroupBox";
            this.SettingsGroupBox.Size = new System.Drawing.Size(330, 76);
            this.SettingsGroupBox.TabIndex = 1;
            this.SettingsGroupBox.Text = "Kameraeinstellungen";
            // 
            // btnModeTag
            // 
            this.btnModeTag.Location = new System.Drawing.Point(12, 26);
            this.btnModeTag.Name = "btnModeTag";
            this.btnModeTag.Size = new System.Drawing.Size(72, 36);
            this.btnModeTag.TabIndex = 0;
            this.btnModeTag.Text = "Tag";
            this.btnModeTag.UseVisualStyleBackColor = true;
            this.btnModeTag.Click += new System.EventHandler(this.btnModeTag_Click);
            // 
            // btnModeWolkig
            // 
            this.btnModeWolkig.Location = new System.Drawing.Point(90, 26);
            this.btnModeWolkig.Name = "btnModeWolkig";
            this.btnModeWolkig.Size = new System.Drawing.Size(72, 36);
            this.btnModeWolkig.TabIndex = 1;
            this.btnModeWolkig.Text = "Wolkig";
            this.btnModeWolkig.UseVisualStyleBackColor = true;
            this.btnModeWolkig.Click += new System.EventHandler(this.btnModeWolkig_Click);
            // 
            // btnModeNacht
            // 
            this.btnModeNacht.Location = new System.Drawing.Point(168, 26);
            this.btnModeNacht.Name = "btnModeNacht";
            this.btnModeNacht.Size = new System.Drawing.Size(72, 36);
            this.btnModeNacht.TabIndex = 2;
            this.btnModeNacht.Text = "Nacht";
            this.btnModeNacht.UseVisualStyleBackColor = true;
            this.btnModeNacht.Click += new System.EventHandler(this.btnModeNacht_Click);
            // 
            // btnModeRueck
            // 
            this.btnModeRueck.Location = new System.Drawing.Point(246, 26);
            this.btnModeRueck.Name = "btnModeRueck";
            this.btnModeRueck.Size = new System.Drawing.Size(72, 36);
            this.btnModeRueck.TabIndex = 3;
            this.btnModeRueck.Text = "Rück";
            this.btnModeRueck.UseVisualStyleBackColor = true;
            this.btnModeRueck.Click += new System.EventHandler(this.btnModeRueck_Click);
            // 
            // btnStartBooth
            // 
            this.btnStartBooth.Enabled = false;
            this.btnStartBooth.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartBooth.Location = new System.Drawing.Point(8, 268);
            this.btnStartBooth.Name = "btnStartBooth";
            this.btnStartBooth.Size = new System.Drawing.Size(330, 56);
            this.btnStartBooth.TabIndex = 2;
            this.btnStartBooth.Text = "Start Booth";
            this.btnStartBooth.UseVisualStyleBackColor = true;
            this.btnStartBooth.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.GreenscreenSwitch);
            this.groupBox8.Controls.Add(this.label20);
            this.groupBox8.Controls.Add(this.CustomCheckBox1);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Location = new System.Drawing.Point(8, 332);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 130);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.Text = "Greenscreen";
            // 
            // GreenscreenSwitch
            // 
            this.GreenscreenSwitch.Location = new System.Drawing.Point(12, 22);
            this.GreenscreenSwitch.Name = "GreenscreenSwitch";
            this.GreenscreenSwitch.Size = new System.Drawing.Size(200, 24);
            this.GreenscreenSwitch.TabIndex = 0;
            this.GreenscreenSwitch.Text = "Greenscreen";
            this.GreenscreenSwitch.UseVisualStyleBackColor = true;
            this.GreenscreenSwitch.CheckedChanged += new System.EventHandler(this.checkBoxGreenscreen_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(30, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(290, 18);
            this.label20.TabIndex = 1;
            this.label20.Text = "Der Hintergrund wird am Touchscreen gewählt";
            // 
            // CustomCheckBox1
            // 
            this.CustomCheckBox1.Location = new System.Drawing.Point(12, 74);
            this.CustomCheckBox1.Name = "CustomCheckBox1";
            this.CustomCheckBox1.Size = new System.Drawing.Size(200, 24);
            this.CustomCheckBox1.TabIndex = 2;
            this.CustomCheckBox1.Text = "Hintergrund behalten";
            this.CustomCheckBox1.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(30, 100);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(290, 18);
            this.label22.TabIndex = 3;
            this.label22.Text = "Gilt auch für die nächsten Aufnahmen";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.btnDelete);
            this.groupBox7.Controls.Add(this.pbStatusDelete);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.btnUSBcopy);
            this.groupBox7.Controls.Add(this.pbStatusCopy);
            this.groupBox7.Location = new System.Drawing.Point(8, 470);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(330, 110);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.Text = "Dateien";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(12, 30);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(96, 18);
            this.label18.TabIndex = 0;
            this.label18.Text = "WLAN Ordner:";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(110, 22);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(170, 30);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "WLAN Ordner leeren";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnWlanOrdnerDelete_Click);
            // 
            // pbStatusDelete
            // 
            this.pbStatusDelete.Location = new System.Drawing.Point(292, 27);
            this.pbStatusDelete.Name = "pbStatusDelete";
            this.pbStatusDelete.Size = new System.Drawing.Size(20, 20);
            this.pbStatusDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusDelete.TabIndex = 2;
            this.pbStatusDelete.TabStop = false;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 72);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 18);
            this.label19.TabIndex = 3;
            this.label19.Text = "USB Stick:";
            // 
            // btnUSBcopy
            // 
            this.btnUSBcopy.Location = new System.Drawing.Point(110, 64);
            this.btnUSBcopy.Name = "btnUSBcopy";
            this.btnUSBcopy.Size = new System.Drawing.Size(170, 30);
            this.btnUSBcopy.TabIndex = 4;
            this.btnUSBcopy.Text = "USB Kopie";
            this.btnUSBcopy.UseVisualStyleBackColor = true;
            this.btnUSBcopy.Click += new System.EventHandler(this.btnUSBcopy_Click);
            // 
            // pbStatusCopy
            // 
            this.pbStatusCopy.Location = new System.Drawing.Point(292, 69);
            this.pbStatusCopy.Name = "pbStatusCopy";
            this.pbStatusCopy.Size = new System.Drawing.Size(20, 20);
            this.pbStatusCopy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusCopy.TabIndex = 5;
            this.pbStatusCopy.TabStop = false;
            // 
            // Einstellungen
            // 
            this.Einstellungen.Controls.Add(this.label11);
            this.Einstellungen.Controls.Add(this.textBox4);
            this.Einstellungen.Controls.Add(this.pbStatusAnzahlBilder);
            this.Einstellungen.Controls.Add(this.label7);
            this.Einstellungen.Controls.Add(this.textBox3);
            this.Einstellungen.Controls.Add(this.label13);
            this.Einstellungen.Controls.Add(this.comboBox1);
            this.Einstellungen.Controls.Add(this.pbStatusBuzzer);
            this.Einstellungen.Controls.Add(this.button3);
            this.Einstellungen.Controls.Add(this.pbStatusCollage);
            this.Einstellungen.Controls.Add(this.pictureBox3);
            this.Einstellungen.Controls.Add(this.button7);
            this.Einstellungen.Controls.Add(this.label14);
            this.Einstellungen.Controls.Add(this.textBox1);
            this.Einstellungen.Controls.Add(this.pbStatusToner);
            this.Einstellungen.Controls.Add(this.button5);
            this.Einstellungen.Controls.Add(this.label15);
            this.Einstellungen.Controls.Add(this.textBox5);
            this.Einstellungen.Controls.Add(this.button4);
            this.Einstellungen.Location = new System.Drawing.Point(346, 8);
            this.Einstellungen.Name = "Einstellungen";
            this.Einstellungen.Size = new System.Drawing.Size(340, 520);
            this.Einstellungen.TabIndex = 5;
            this.Einstellungen.Text = "Veranstaltung";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 31);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(180, 18);
            this.label11.TabIndex = 0;
            this.label11.Text = "Anzahl Fotos pro Collage:";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(196, 28);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(60, 20);
            this.textBox4.TabIndex = 1;
            this.textBox4.Leave += new System.EventHandler(this.textBox4_Leave);
            this.textBox4.TextChanged += new System.EventHandler(this.textBox4_Change);
            // 
            // pbStatusAnzahlBilder
            // 
            this.pbStatusAnzahlBilder.Location = new System.Drawing.Point(266, 28);
            this.pbStatusAnzahlBilder.Name = "pbStatusAnzahlBilder";
            this.pbStatusAnzahlBilder.Size = new System.Drawing.Size(20, 20);
            this.pbStatusAnzahlBilder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusAnzahlBilder.TabIndex = 2;
            this.pbStatusAnzahlBilder.TabStop = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(180, 18);
            this.label7.TabIndex = 3;
            this.label7.Text = "Ausdrucke pro Durchgang:";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(196, 58);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(60, 20);
            this.textBox3.TabIndex = 4;
            this.textBox3.Leave += new System.EventHandler(this.textBox3_Leave);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(12, 91);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 18);
            this.label13.TabIndex = 5;
            this.label13.Text = "Buzzer:";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(116, 88);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(140, 21);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // pbStatusBuzzer
            // 
            this.pbStatusBuzzer.Location = new System.Drawing.Point(266, 88);
            this.pbStatusBuzzer.Name = "pbStatusBuzzer";
            this.pbStatusBuzzer.Size = new System.Drawing.Size(20, 20);
            this.pbStatusBuzzer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusBuzzer.TabIndex = 7;
            this.pbStatusBuzzer.TabStop = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(12, 120);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(160, 30);
            this.button3.TabIndex = 8;
            this.button3.Text = "Vorlage wählen";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pbStatusCollage
            // 
            this.pbStatusCollage.Location = new System.Drawing.Point(180, 125);
            this.pbStatusCollage.Name = "pbStatusCollage";
            this.pbStatusCollage.Size = new System.Drawing.Size(20, 20);
            this.pbStatusCollage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusCollage.TabIndex = 9;
            this.pbStatusCollage.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Location = new System.Drawing.Point(12, 158);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(316, 170);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(12, 336);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(160, 30);
            this.button7.TabIndex = 11;
            this.button7.Text = "PowerPoint Collage";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click_1);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(12, 381);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(180, 18);
            this.label14.TabIndex = 12;
            this.label14.Text = "Restliche Bilder auf der Rolle:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(196, 378);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 20);
            this.textBox1.TabIndex = 13;
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // pbStatusToner
            // 
            this.pbStatusToner.Location = new System.Drawing.Point(266, 378);
            this.pbStatusToner.Name = "pbStatusToner";
            this.pbStatusToner.Size = new System.Drawing.Size(20, 20);
            this.pbStatusToner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusToner.TabIndex = 14;
            this.pbStatusToner.TabStop = false;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(196, 404);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(132, 28);
            this.button5.TabIndex = 15;
            this.button5.Text = "Neue Rolle (400)";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(12, 447);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(180, 18);
            this.label15.TabIndex = 16;
            this.label15.Text = "Collagen der Veranstaltung:";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(196, 444);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(60, 20);
            this.textBox5.TabIndex = 17;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(196, 470);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(132, 28);
            this.button4.TabIndex = 18;
            this.button4.Text = "Zähler zurücksetzen";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBox7);
            this.groupBox2.Controls.Add(this.button6);
            this.groupBox2.Location = new System.Drawing.Point(694, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(356, 300);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.Text = "Letzte Collage";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(12, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(332, 220);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 259);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 18);
            this.label8.TabIndex = 1;
            this.label8.Text = "Kopien:";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(76, 256);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(50, 20);
            this.textBox7.TabIndex = 2;
            this.textBox7.Text = "1";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(150, 251);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(194, 30);
            this.button6.TabIndex = 3;
            this.button6.Text = "Erneut drucken";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.pbStatusXAMPP);
            this.groupBox10.Controls.Add(this.label1);
            this.groupBox10.Controls.Add(this.button12);
            this.groupBox10.Controls.Add(this.pbStatusFTP);
            this.groupBox10.Controls.Add(this.button11);
            this.groupBox10.Controls.Add(this.pbStatusErrorLog);
            this.groupBox10.Controls.Add(this.label28);
            this.groupBox10.Controls.Add(this.button13);
            this.groupBox10.Controls.Add(this.btn_ErrorLog);
            this.groupBox10.Location = new System.Drawing.Point(694, 316);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(356, 170);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.Text = "Status";
            // 
            // pbStatusXAMPP
            // 
            this.pbStatusXAMPP.Location = new System.Drawing.Point(12, 26);
            this.pbStatusXAMPP.Name = "pbStatusXAMPP";
            this.pbStatusXAMPP.Size = new System.Drawing.Size(20, 20);
            this.pbStatusXAMPP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusXAMPP.TabIndex = 0;
            this.pbStatusXAMPP.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Webserver Offline";
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(230, 22);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(114, 28);
            this.button12.TabIndex = 2;
            this.button12.Text = "Webserver";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // pbStatusFTP
            // 
            this.pbStatusFTP.Location = new System.Drawing.Point(12, 62);
            this.pbStatusFTP.Name = "pbStatusFTP";
            this.pbStatusFTP.Size = new System.Drawing.Size(20, 20);
            this.pbStatusFTP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusFTP.TabIndex = 3;
            this.pbStatusFTP.TabStop = false;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(40, 58);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(180, 28);
            this.button11.TabIndex = 4;
            this.button11.Text = "FTP Upload";
            this.button11.UseVisualStyleBackColor = true;
            // 
            // pbStatusErrorLog
            // 
            this.pbStatusErrorLog.Location = new System.Drawing.Point(12, 98);
            this.pbStatusErrorLog.Name = "pbStatusErrorLog";
            this.pbStatusErrorLog.Size = new System.Drawing.Size(20, 20);
            this.pbStatusErrorLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusErrorLog.TabIndex = 5;
            this.pbStatusErrorLog.TabStop = false;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(40, 100);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(180, 18);
            this.label28.TabIndex = 6;
            this.label28.Text = "Fehlerlog";
            // 
            // button13
            // 
            this.button13.Enabled = false;
            this.button13.Location = new System.Drawing.Point(40, 126);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(150, 28);
            this.button13.TabIndex = 7;
            this.button13.Text = "Fehlerlog senden";
            this.button13.UseVisualStyleBackColor = true;
            // 
            // btn_ErrorLog
            // 
            this.btn_ErrorLog.Location = new System.Drawing.Point(196, 126);
            this.btn_ErrorLog.Name = "btn_ErrorLog";
            this.btn_ErrorLog.Size = new System.Drawing.Size(148, 28);
            this.btn_ErrorLog.TabIndex = 8;
            this.btn_ErrorLog.Text = "Fehlerlog öffnen";
            this.btn_ErrorLog.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.groupBox12);
            this.tabPage2.Controls.Add(this.button10);
            this.tabPage2.Controls.Add(this.button9);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1058, 735);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Features";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Greenscreen Farbanpassung";
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(12, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(300, 22);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "Keine Farbanpassung";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(12, 48);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(300, 22);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "RGB Farbanpassung";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(12, 74);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(300, 22);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "Belichtungsanpassung";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(12, 110);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(300, 22);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "Bild komprimieren";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.pbStatusVersion);
            this.groupBox12.Controls.Add(this.label25);
            this.groupBox12.Controls.Add(this.label26);
            this.groupBox12.Controls.Add(this.btnRegistrieren);
            this.groupBox12.Location = new System.Drawing.Point(356, 8);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(340, 150);
            this.groupBox12.TabIndex = 1;
            this.groupBox12.Text = "Version";
            // 
            // pbStatusVersion
            // 
            this.pbStatusVersion.Location = new System.Drawing.Point(12, 26);
            this.pbStatusVersion.Name = "pbStatusVersion";
            this.pbStatusVersion.Size = new System.Drawing.Size(20, 20);
            this.pbStatusVersion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStatusVersion.TabIndex = 0;
            this.pbStatusVersion.TabStop = false;
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(40, 26);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(290, 20);
            this.label25.TabIndex = 1;
            this.label25.Text = "Free Version";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(40, 52);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(290, 40);
            this.label26.TabIndex = 2;
            this.label26.Text = "Nicht registriert";
            // 
            // btnRegistrieren
            // 
            this.btnRegistrieren.Location = new System.Drawing.Point(12, 104);
            this.btnRegistrieren.Name = "btnRegistrieren";
            this.btnRegistrieren.Size = new System.Drawing.Size(160, 32);
            this.btnRegistrieren.TabIndex = 3;
            this.btnRegistrieren.Text = "Registrieren";
            this.btnRegistrieren.UseVisualStyleBackColor = true;
            this.btnRegistrieren.Click += new System.EventHandler(this.btnRegistrieren_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(8, 166);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(160, 30);
            this.button10.TabIndex = 2;
            this.button10.Text = "Einzelbilder laden";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(176, 166);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(160, 30);
            this.button9.TabIndex = 3;
            this.button9.Text = "Hilfe";
            this.button9.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Controls.Add(this.groupBox11);
            this.tabPage3.Controls.Add(this.groupBox9);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1058, 735);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Grundeinstellung";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.comboBox2);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.button2);
            this.groupBox6.Controls.Add(this.btnColor);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.pbCountdown1);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.pbCountdown2);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.pbCountdown3);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.pbCountdown4);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.pbCountdown5);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(520, 250);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.Text = "Countdown";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(12, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(130, 18);
            this.label17.TabIndex = 0;
            this.label17.Text = "Countdown Anzeige:";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "Text",
            "Bilder"});
            this.comboBox2.Location = new System.Drawing.Point(150, 25);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(140, 21);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 18);
            this.label5.TabIndex = 2;
            this.label5.Text = "Schriftfarbe:";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(150, 55);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 28);
            this.button2.TabIndex = 3;
            this.button2.Text = "Farbe wählen";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnColor
            // 
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Location = new System.Drawing.Point(268, 55);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(28, 28);
            this.btnColor.TabIndex = 4;
            this.btnColor.TabStop = false;
            this.btnColor.Text = "";
            this.btnColor.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Countdown Bilder (zum Wählen anklicken):";
            // 
            // pbCountdown1
            // 
            this.pbCountdown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCountdown1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCountdown1.Location = new System.Drawing.Point(12, 118);
            this.pbCountdown1.Name = "pbCountdown1";
            this.pbCountdown1.Size = new System.Drawing.Size(90, 90);
            this.pbCountdown1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCountdown1.TabIndex = 6;
            this.pbCountdown1.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCountdown1, "Bild für die Zahl 1 wählen");
            this.pbCountdown1.Click += new System.EventHandler(this.pbCountdown1_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 18);
            this.label2.TabIndex = 7;
            this.label2.Text = "1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCountdown2
            // 
            this.pbCountdown2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCountdown2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCountdown2.Location = new System.Drawing.Point(110, 118);
            this.pbCountdown2.Name = "pbCountdown2";
            this.pbCountdown2.Size = new System.Drawing.Size(90, 90);
            this.pbCountdown2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCountdown2.TabIndex = 8;
            this.pbCountdown2.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCountdown2, "Bild für die Zahl 2 wählen");
            this.pbCountdown2.Click += new System.EventHandler(this.pbCountdown2_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(110, 212);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "2";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCountdown3
            // 
            this.pbCountdown3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCountdown3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCountdown3.Location = new System.Drawing.Point(208, 118);
            this.pbCountdown3.Name = "pbCountdown3";
            this.pbCountdown3.Size = new System.Drawing.Size(90, 90);
            this.pbCountdown3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCountdown3.TabIndex = 10;
            this.pbCountdown3.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCountdown3, "Bild für die Zahl 3 wählen");
            this.pbCountdown3.Click += new System.EventHandler(this.pbCountdown3_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(208, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 18);
            this.label6.TabIndex = 11;
            this.label6.Text = "3";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCountdown4
            // 
            this.pbCountdown4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCountdown4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCountdown4.Location = new System.Drawing.Point(306, 118);
            this.pbCountdown4.Name = "pbCountdown4";
            this.pbCountdown4.Size = new System.Drawing.Size(90, 90);
            this.pbCountdown4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCountdown4.TabIndex = 12;
            this.pbCountdown4.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCountdown4, "Bild für die Zahl 4 wählen");
            this.pbCountdown4.Click += new System.EventHandler(this.pbCountdown4_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(306, 212);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(90, 18);
            this.label9.TabIndex = 13;
            this.label9.Text = "4";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCountdown5
            // 
            this.pbCountdown5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbCountdown5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbCountdown5.Location = new System.Drawing.Point(404, 118);
            this.pbCountdown5.Name = "pbCountdown5";
            this.pbCountdown5.Size = new System.Drawing.Size(90, 90);
            this.pbCountdown5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCountdown5.TabIndex = 14;
            this.pbCountdown5.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCountdown5, "Bild für die Zahl 5 wählen");
            this.pbCountdown5.Click += new System.EventHandler(this.pbCountdown5_Click);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(404, 212);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(90, 18);
            this.label16.TabIndex = 15;
            this.label16.Text = "5";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pbStartbildschirm);
            this.groupBox4.Location = new System.Drawing.Point(536, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(250, 250);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "Startbildschirm";
            // 
            // pbStartbildschirm
            // 
            this.pbStartbildschirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbStartbildschirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbStartbildschirm.Location = new System.Drawing.Point(12, 22);
            this.pbStartbildschirm.Name = "pbStartbildschirm";
            this.pbStartbildschirm.Size = new System.Drawing.Size(226, 214);
            this.pbStartbildschirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStartbildschirm.TabIndex = 0;
            this.pbStartbildschirm.TabStop = false;
            this.toolTip1.SetToolTip(this.pbStartbildschirm, "Startbildschirm wählen");
            this.pbStartbildschirm.Click += new System.EventHandler(this.pbStartbildschirm_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.pbBerechnetBildschirm);
            this.groupBox5.Location = new System.Drawing.Point(794, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(256, 250);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.Text = "\"Wird berechnet\" Bildschirm";
            // 
            // pbBerechnetBildschirm
            // 
            this.pbBerechnetBildschirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbBerechnetBildschirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbBerechnetBildschirm.Location = new System.Drawing.Point(12, 22);
            this.pbBerechnetBildschirm.Name = "pbBerechnetBildschirm";
            this.pbBerechnetBildschirm.Size = new System.Drawing.Size(232, 214);
            this.pbBerechnetBildschirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBerechnetBildschirm.TabIndex = 0;
            this.pbBerechnetBildschirm.TabStop = false;
            this.toolTip1.SetToolTip(this.pbBerechnetBildschirm, "\"Wird berechnet\" Bildschirm wählen");
            this.pbBerechnetBildschirm.Click += new System.EventHandler(this.pbBerechnetBildschirm_Click);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.label23);
            this.groupBox11.Controls.Add(this.pbBuzzerNormalAuswahl);
            this.groupBox11.Controls.Add(this.label24);
            this.groupBox11.Controls.Add(this.pbBuzzerPressedAuswahl);
            this.groupBox11.Location = new System.Drawing.Point(8, 266);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(520, 210);
            this.groupBox11.TabIndex = 3;
            this.groupBox11.Text = "Virtueller Buzzer";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(12, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(140, 18);
            this.label23.TabIndex = 0;
            this.label23.Text = "Normal:";
            // 
            // pbBuzzerNormalAuswahl
            // 
            this.pbBuzzerNormalAuswahl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbBuzzerNormalAuswahl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbBuzzerNormalAuswahl.Location = new System.Drawing.Point(12, 46);
            this.pbBuzzerNormalAuswahl.Name = "pbBuzzerNormalAuswahl";
            this.pbBuzzerNormalAuswahl.Size = new System.Drawing.Size(140, 140);
            this.pbBuzzerNormalAuswahl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBuzzerNormalAuswahl.TabIndex = 1;
            this.pbBuzzerNormalAuswahl.TabStop = false;
            this.toolTip1.SetToolTip(this.pbBuzzerNormalAuswahl, "Bild für den Buzzer wählen");
            this.pbBuzzerNormalAuswahl.Click += new System.EventHandler(this.pbBuzzerNormalAuswahl_Click);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(170, 24);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(140, 18);
            this.label24.TabIndex = 2;
            this.label24.Text = "Gedrückt:";
            // 
            // pbBuzzerPressedAuswahl
            // 
            this.pbBuzzerPressedAuswahl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbBuzzerPressedAuswahl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbBuzzerPressedAuswahl.Location = new System.Drawing.Point(170, 46);
            this.pbBuzzerPressedAuswahl.Name = "pbBuzzerPressedAuswahl";
            this.pbBuzzerPressedAuswahl.Size = new System.Drawing.Size(140, 140);
            this.pbBuzzerPressedAuswahl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBuzzerPressedAuswahl.TabIndex = 3;
            this.pbBuzzerPressedAuswahl.TabStop = false;
            this.toolTip1.SetToolTip(this.pbBuzzerPressedAuswahl, "Bild für den gedrückten Buzzer wählen");
            this.pbBuzzerPressedAuswahl.Click += new System.EventHandler(this.pbBuzzerPressedAuswahl_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.comboBox3);
            this.groupBox9.Location = new System.Drawing.Point(536, 266);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(250, 70);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.Text = "Vollbildanzeige auf Monitor";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(12, 28);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(226, 21);
            this.comboBox3.TabIndex = 0;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 200.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(1066, 761);
            this.label12.TabIndex = 1;
            this.label12.Text = "";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(424, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(218, 20);
            this.label21.TabIndex = 2;
            this.label21.Text = "F12: Vollbild beenden";
            this.label21.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(1066, 761);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // LiveViewPicBox
            // 
            this.LiveViewPicBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LiveViewPicBox.BackColor = System.Drawing.Color.Black;
            this.LiveViewPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.LiveViewPicBox.Location = new System.Drawing.Point(0, 0);
            this.LiveViewPicBox.Name = "LiveViewPicBox";
            this.LiveViewPicBox.Size = new System.Drawing.Size(1066, 761);
            this.LiveViewPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LiveViewPicBox.TabIndex = 4;
            this.LiveViewPicBox.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2 (Countdown Bilder, werden in updateCountdownImages geladen)
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(256, 256);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1066, 761);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.LiveViewPicBox);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(100, 50);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Photobooth";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LiveViewPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusKamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusAnzahlBilder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusBuzzer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusCollage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusToner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusXAMPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusFTP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusErrorLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCountdown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartbildschirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBerechnetBildschirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzerNormalAuswahl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBuzzerPressedAuswahl)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Einstellungen.ResumeLayout(false);
            this.Einstellungen.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.SettingsGroupBox.ResumeLayout(false);
            this.SettingsGroupBox.PerformLayout();
            this.InitGroupBox.ResumeLayout(false);
            this.InitGroupBox.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CanonSDKTutorial;

namespace TouchscreenWF
{
    /// <summary>
    /// Touchscreen über der Booth: tabPage1 zur Wahl des Greenscreen-Hintergrunds, tabPage3 mit
    /// dem virtuellen Buzzer. MainForm wählt den Reiter und zeigt bzw. versteckt das Fenster.
    /// </summary>
    public partial class TouchForm : Form
    {
        private MainForm mainForm;
        private Image buzzerNormal;
        private Image buzzerGedrueckt;
        private bool gedrueckt = false;

        public TouchForm(MainForm mainForm, bool greenscreen, bool virtualBuzzer, string hintergrundPfad, Color countdownColor, string wallpaper)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            // Über den ganzen Hauptbildschirm wie MainForm bei einem Bildschirm; bei mehreren verschiebt fullscreenMode
            this.Bounds = Screen.PrimaryScreen.Bounds;

            // Startbildschirm als Hintergrund, Countdownfarbe für die Texte
            Image imgWallpaper = BildLaden(wallpaper);
            this.BackgroundImage = imgWallpaper;
            tabPage1.BackgroundImage = imgWallpaper;
            tabPage3.BackgroundImage = imgWallpaper;
            lblHintergrund.ForeColor = countdownColor;
            lblBuzzer.ForeColor = countdownColor;

            // Hintergrundauswahl nur mit Greenscreen: ein Vorschaubild je Bild im Ordner
            if (greenscreen && Directory.Exists(hintergrundPfad))
            {
                string[] endungen = { ".jpg", ".jpeg", ".png", ".bmp", ".tif", ".tiff" };
                foreach (string datei in Directory.GetFiles(hintergrundPfad).OrderBy(d => d))
                {
                    if (!endungen.Contains(Path.GetExtension(datei).ToLowerInvariant())) continue;
                    Image bild = BildLaden(datei);
                    // Nicht ladbare Bilder werden übersprungen
                    if (bild == null) continue;
                    Image vorschau = new Bitmap(bild, VorschauGroesse(bild.Size, new Size(320, 240)));
                    bild.Dispose();

                    PictureBox pb = new PictureBox();
                    pb.Size = new Size(320, 240);
                    pb.Margin = new Padding(20);
                    pb.SizeMode = PictureBoxSizeMode.Zoom;
                    pb.BackColor = Color.Transparent;
                    pb.Cursor = Cursors.Hand;
                    pb.Image = vorschau;
                    pb.Tag = datei;
                    pb.Click += Hintergrund_Click;
                    flowLayoutPanel1.Controls.Add(pb);
                }
            }

            // Virtueller Buzzer: ohne Bild zeichnet pbBuzzer_Paint einen runden Buzzer
            pbBuzzer.Visible = virtualBuzzer;
            buzzerNormal = BildLaden(Canon.Properties.Settings.Default.buzzerNormalImg);
            buzzerGedrueckt = BildLaden(Canon.Properties.Settings.Default.buzzerPressedImg);
            pbBuzzer.Image = buzzerNormal;
            tabPage3_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lädt ein Bild über eine Kopie, damit die Datei nicht gesperrt bleibt. Null, wenn es nicht geht.
        /// </summary>
        private static Image BildLaden(string pfad)
        {
            try
            {
                if (string.IsNullOrEmpty(pfad) || !File.Exists(pfad)) return null;
                using (FileStream fs = new FileStream(pfad, FileMode.Open, FileAccess.Read))
                using (Image bild = Image.FromStream(fs))
                {
                    return new Bitmap(bild);
                }
            }
            catch
            {
                return null;
            }
        }

        private static Size VorschauGroesse(Size bild, Size rahmen)
        {
            double faktor = Math.Min((double)rahmen.Width / bild.Width, (double)rahmen.Height / bild.Height);
            return new Size(Math.Max(1, (int)(bild.Width * faktor)), Math.Max(1, (int)(bild.Height * faktor)));
        }

        private void Hintergrund_Click(object sender, EventArgs e)
        {
            try
            {
                // Erst verstecken: SelectedBackground ruft fullscreenMode, das den Touchscreen wieder zeigen kann
                this.Hide();
                mainForm.SelectedBackground((string)((PictureBox)sender).Tag);
            }
            catch (Exception ex)
            {
                mainForm.ErrorLog(ex);
            }
        }

        private void pbBuzzer_MouseDown(object sender, MouseEventArgs e)
        {
            gedrueckt = true;
            if (buzzerGedrueckt != null) pbBuzzer.Image = buzzerGedrueckt;
            pbBuzzer.Invalidate();
        }

        private void pbBuzzer_MouseUp(object sender, MouseEventArgs e)
        {
            gedrueckt = false;
            pbBuzzer.Image = buzzerNormal;
            pbBuzzer.Invalidate();
        }

        private void pbBuzzer_Click(object sender, EventArgs e)
        {
            try
            {
                gedrueckt = false;
                pbBuzzer.Image = buzzerNormal;
                this.Hide();
                // Liveview im Vollbild, damit Countdown und Fotos zu sehen sind
                mainForm.LVpicBoxMaximize();
                // BuzzerPressed schläft zwischendurch, deshalb nicht im UI-Thread (wie bei OnKeypress)
                Task.Run(async () =>
                {
                    await mainForm.BuzzerPressed();
                });
            }
            catch (Exception ex)
            {
                mainForm.ErrorLog(ex);
            }
        }

        private void pbBuzzer_Paint(object sender, PaintEventArgs e)
        {
            // Ersatz-Buzzer, wenn kein Bild gewählt ist oder es nicht geladen werden konnte
            if (pbBuzzer.Image != null) return;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Rectangle kreis = new Rectangle(10, 10, pbBuzzer.Width - 20, pbBuzzer.Height - 20);
            using (Brush pinsel = new SolidBrush(gedrueckt ? Color.DarkRed : Color.Red))
            using (Pen rand = new Pen(Color.White, 8))
            using (Font schrift = new Font("Microsoft Sans Serif", Math.Max(8, pbBuzzer.Height / 8), FontStyle.Bold))
            using (StringFormat mitte = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                e.Graphics.FillEllipse(pinsel, kreis);
                e.Graphics.DrawEllipse(rand, kreis);
                e.Graphics.DrawString("Buzzer", schrift, Brushes.White, kreis, mitte);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // F12 beendet das Vollbild auch, wenn der Touchscreen den Fokus hat
            if (e.KeyCode == Keys.F12)
            {
                mainForm.fullscreenMode(false);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Rahmen des TabControls aus dem Bild schieben, die Seiten füllen das ganze Fenster
            Rectangle innen = tabControl1.DisplayRectangle;
            tabControl1.Bounds = new Rectangle(-innen.X, -innen.Y, ClientSize.Width + tabControl1.Width - innen.Width, ClientSize.Height + tabControl1.Height - innen.Height);
        }

        private void tabPage3_Resize(object sender, EventArgs e)
        {
            // Buzzer quadratisch und mittig unter der Überschrift
            int frei = tabPage3.ClientSize.Height - lblBuzzer.Height;
            int seite = Math.Max(50, (int)(Math.Min(tabPage3.ClientSize.Width, frei) * 0.75));
            pbBuzzer.Bounds = new Rectangle((tabPage3.ClientSize.Width - seite) / 2, lblBuzzer.Height + (frei - seite) / 2, seite, seite);
        }
    }
}

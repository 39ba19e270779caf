/*
 * Exercises the collage editor end to end: choosing a PowerPoint template through button3's file
 * dialog, detecting transparent placeholders in a PNG template, and filling those placeholders
 * with photos during a run. The constructor writes a 900 x 600 white template with one straight
 * and one rotated transparent rectangle into a fresh temporary folder, which also serves as the
 * form's vorlagepfad. EditorMitOk is the shared step that opens the editor, swaps the photo order
 * and confirms it. Afterwards the tests read back the masks, the thumbnail and the
 * Settings.Default values, and Dispose closes the form and deletes the folder.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Canon.Properties;
using CanonSDKTutorial;
using CollagenEditor;
using Emgu.CV;
using Emgu.CV.Structure;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Collagen Editor: Vorlage (button3) und Collage eines Laufs (BuzzerPressed).</summary>
    public class CollagenEditorTests : IDisposable
    {
        private readonly MainForm form = StarteMainForm();
        /// <summary>
        /// The folder path ends in a slash because the paths below are built by plain
        /// concatenation.
        /// </summary>
        private readonly string pfad = Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/";
        private readonly string vorlage;

        public CollagenEditorTests()
        {
            // Weiße Vorlage, ein gerades und ein um 20° gedrehtes transparentes Rechteck
            Directory.CreateDirectory(pfad);
            SetzeFeld(form, "vorlagepfad", pfad);
            vorlage = pfad + "vorlage.png";
            using (var bmp = new Bitmap(900, 600))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // SourceCopy makes the transparent brush replace the pixels; with the default
                // blending, drawing Transparent would leave the white unchanged.
                g.CompositingMode = CompositingMode.SourceCopy;
                g.FillRectangle(Brushes.Transparent, 100, 100, 300, 200);
                // The second rectangle is centred on (650,350) and turned by 20°, so its bounding
                // box is about 280 x 232, starting near (510,234).
                g.TranslateTransform(650, 350);
                g.RotateTransform(20);
                g.FillRectangle(Brushes.Transparent, -120, -80, 240, 160);
                bmp.Save(vorlage, ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            Schliesse(form);
            Directory.Delete(pfad, true);
        }

        // Wie button3: Editor modal, Fotos getauscht, OK
        private void EditorMitOk()
        {
            // The editor is built on the UI thread and shown modally through BeginInvoke, so the
            // test thread stays free to poll for it and click OK.
            var editor = Ui(() => new frmCollagenEditor(form, vorlage, pfad));
            form.BeginInvoke(new Action(() => editor.ShowDialog(form)));
            Assert.True(Warte(() => Ui(() => editor.Visible), 5000));
            var nud = Feld<NumericUpDown[]>(editor, "nudReihenfolge");
            // Swapping the order values 1 and 2 makes the first placeholder take the second photo;
            // Settings then hold the zero-based order {1, 0}.
            Ui(() => nud[0].Value = 2);
            Ui(() => nud[1].Value = 1);
            Ui(() => Feld<Button>(editor, "btnOK").PerformClick());
            Assert.True(Warte(() => !Ui(() => editor.Visible), 5000));
        }

        private static Image<Rgba, byte> Foto(Color farbe)
        {
            var bmp = new Bitmap(1200, 800);
            using (var g = Graphics.FromImage(bmp)) g.Clear(farbe);
            // A solid 1200 x 800 photo in one colour, so the content of each placeholder can be
            // identified from a single pixel.
            return new Image<Rgba, byte>(bmp);
        }

        /// <summary>
        /// Reads mask k from pfad as mask{k}.png, the file the assertions expect after EditorMitOk.
        /// </summary>
        private Image<Gray, byte> Maske(int k) => new Image<Gray, byte>(pfad + "mask" + k + ".png");

        // je Punkt W(eiß), R, G, B oder -
        private static string Farben(Bitmap b, params int[] xy) => string.Concat(Enumerable.Range(0, xy.Length / 2).Select(i => b.GetPixel(xy[2 * i], xy[2 * i + 1]))
            .Select(c => c.GetBrightness() > 0.9 ? "W" : c.R > 200 ? "R" : c.G > 200 ? "G" : c.B > 200 ? "B" : "-"));

        [Fact]
        public void Vorlage_PowerPointMitGrossbuchstaben_GibtVorschau()
        {
            // Wie ein Nutzer: button3, im Dateidialog VORLAGE.POTX, Open
            string vorlageVorher = Settings.Default.vorlage, thumbVorher = Settings.Default.thumbfile;
            string potx = pfad + "VORLAGE.POTX";
            // An empty file with an upper-case extension is enough, since the test checks only
            // that it is accepted as a PowerPoint template and that a preview is made.
            File.WriteAllText(potx, "");
            // button3_Click opens a modal file dialog, so it is started through BeginInvoke and
            // the dialog is then found by its title, Open.
            Ui(() => form.BeginInvoke(new Action(() => Rufe(form, "button3_Click", null, EventArgs.Empty))));
            Form dialog = null;
            Assert.True(Warte(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Open"))) != null, 5000));
            // The file name box is the combo box whose text is still empty.
            Ui(() => dialog.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = potx);
            Ui(() => dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick());

            // The test expects no message to appear within 3 s.
            Assert.Null(SchliesseMeldung(3000));
            Assert.True(Settings.Default.PowerPointCollageFlag);
            Assert.Same(form.hakengruen, Ui(() => Feld<PictureBox>(form, "pbStatusCollage").Image));
            Assert.True(File.Exists(pfad + "Thumbnail.jpg"));
            Settings.Default.PowerPointCollageFlag = false;
            Settings.Default.vorlage = vorlageVorher;
            Settings.Default.thumbfile = thumbVorher;
            Settings.Default.Save();
        }

        [Fact]
        public void Vorlage_FindetZweiPlatzhalterMitRechteckWinkelUndMaske()
        {
            EditorMitOk();
            var e = Settings.Default;
            Rectangle[] r = e.rechteck;
            Assert.Equal(new Rectangle(100, 100, 300, 200), r[0]);
            Assert.Equal(0f, e.winkel[0]);
            // The rotated placeholder must be found with an angle within 1.5° of 20; its bounding
            // box may differ from (510,234,280,232) by less than 8 in total over X, Y, width and
            // height.
            Assert.InRange(e.winkel[1], 18.5f, 21.5f);
            // 240·cos20° + 160·sin20° = 280, 240·sin20° + 160·cos20° = 232
            Assert.True(Math.Abs(r[1].X - 510) + Math.Abs(r[1].Y - 234) + Math.Abs(r[1].Width - 280) + Math.Abs(r[1].Height - 232) < 8);
            Assert.Equal(new[] { 1, 0 }, e.reihenfolge);
            Assert.Equal("2", Ui(() => Feld<TextBox>(form, "textBox4").Text));
            Assert.True(File.Exists(pfad + "Thumbnail.jpg"));
            var m0 = Maske(0).Data;
            var m1 = Maske(1).Data;
            // Data is indexed [y, x, channel]: mask 0 is 255 at (250,200) in the straight
            // rectangle and 0 at the rotated centre (650,350); mask 1 is the reverse, and
            // (520,245), a corner of the bounding box outside the rotated rectangle, stays 0.
            Assert.Equal(new byte[] { 255, 0, 0, 255, 0 }, new[] { m0[200, 250, 0], m0[350, 650, 0], m1[200, 250, 0], m1[350, 650, 0], m1[245, 520, 0] });
        }

        [Fact]
        public void Lauf_FuelltNachReihenfolgeSpeichertNummeriertUndZaehlt()
        {
            // Der Editor übernimmt den gespeicherten Festival Code
            var e = Settings.Default;
            // The festival code settings are set before the editor opens, because the editor takes
            // them over from Settings.
            e.FestivalCodeFlag = true;
            e.FestivalCode = "WWWW";
            e.FestivalCodeColor = Color.Lime;
            e.FestivalCodePosition = new Point(450, 10);
            EditorMitOk();
            // Wie button1: Vorlagendaten, Masken aus den Dateien
            var daten = Feld<VorlageDaten>(form, "vorlageParameter");
            // As button1 does, the masks are loaded from their files into the template data before
            // a run editor is built from that data.
            daten.imgMaskList = new[] { Maske(0), Maske(1) }.ToList();
            var editor = Ui(() => new frmCollagenEditor(form, daten, vorlage, true));

            string collagen = Feld<string>(form, "presentationPfad"), web = form.xamppImagePath;
            // insertPictures runs off the UI thread through Task.Run, and Result waits for the
            // finished collage bitmap.
            Bitmap Lauf(params Image<Rgba, byte>[] f) => Task.Run(() => editor.insertPictures(f.ToList(), 2, collagen)).Result;
            bool Gespeichert(string n) => File.Exists(collagen + n) && File.Exists(web + n);
            // Emptying the folder makes the first collage picture_0000.jpg and the second
            // picture_0001.jpg.
            foreach (string alt in Directory.GetFiles(collagen)) File.Delete(alt);
            var rot = Foto(Color.Red);
            form.countprinter = 10;
            form.countevent = 5;

            // With the swapped order, the first placeholder shows blue and the second red; the
            // points (20,20) and (520,245), which lie outside both masks, keep the white of the
            // template.
            Bitmap b = Lauf(rot, Foto(Color.Blue));
            // Platzhalter 1 und 2, Vorlage, außerhalb der Maske
            Assert.Equal("BRWW", Farben(b, 250, 200, 650, 350, 20, 20, 520, 245));
            // The lime festival code at (450,10) must put green into at least one of the points
            // sampled along y = 35.
            Assert.Contains("G", Farben(b, 455, 35, 470, 35, 485, 35, 500, 35));
            Assert.True(Gespeichert("picture_0000.jpg"));
            // Starting from 10 sheets and event 5, the test expects 8 sheets left and cEvent at 6
            // after one full run.
            Assert.Equal(8, form.countprinter);
            Assert.Equal(6, e.cEvent);

            // Zu wenig Papier: kein Druck; Foto 2 fehlt: Platzhalter 1 bleibt leer
            form.countprinter = 1;
            // With only 1 sheet, too few to print, the lone red photo goes into the second
            // placeholder and the first stays white; the collage is still saved, as
            // picture_0001.jpg.
            b = Lauf(rot);
            Assert.Equal("WR", Farben(b, 250, 200, 650, 350));
            Assert.True(Gespeichert("picture_0001.jpg"));
            // cPrinter stays at 1 because nothing is printed, while countevent still rises to 7.
            Assert.Equal(1, e.cPrinter);
            Assert.Equal(7, form.countevent);
        }
    }
}

/*
 * Drives MainForm through its photo-booth flows by calling its private handlers and reading its
 * private fields through the Umgebung helpers. It then checks the files in Collagen, TempBilder,
 * Einzelbilder and xampp/htdocs, along with the printer and event counters. Each test gets a fresh
 * form from the field initializer, and Dispose closes that form afterwards. Settings.Default is
 * saved between tests, so a test that changes a stored setting resets it at its end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Canon.Properties;
using CanonSDKTutorial;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Fotolauf, PowerPoint-Collage, Nachdruck der letzten Collage und Vollbild mit F12.</summary>
    public class AblaufTests : IDisposable
    {
        private readonly MainForm form = StarteMainForm();

        public AblaufTests()
        {
            // Emptying both folders lets the assertions below expect picture_0000.jpg as the first
            // collage and an empty TempBilder after a run.
            foreach (string datei in Directory.GetFiles("Collagen").Concat(Directory.GetFiles("TempBilder")))
            {
                File.Delete(datei);
            }
        }

        public void Dispose()
        {
            Schliesse(form);
        }

        private T Control<T>(string name)
        {
            return Feld<T>(form, name);
        }

        [Fact]
        public void PowerPointCollage_ExportiertDrucktUndZaehlt()
        {
            // The session is opened first so that CameraHandler can take the two photos below into
            // TempBilder.
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            var kamera = Feld<EDSDKLib.SDKHandler>(form, "CameraHandler");
            kamera.ImageSaveDirectory = "TempBilder";
            kamera.TakePhoto();
            kamera.TakePhoto();
            // An empty file is not a zip archive, so Presentations.Open catches the
            // InvalidDataException and keeps the default slide size of 720 x 540 pt.
            File.WriteAllText("vorlage.potx", "");
            SetzeFeld(form, "vorlage", Path.GetFullPath("vorlage.potx"));
            SetzeFeld(form, "powerPointCollagenFlag", true);
            // Starting at 10 makes the single expected print visible as a drop to 9, both in
            // countprinter and in textBox1.
            form.countprinter = 10;
            int event_vorher = form.countevent;

            Rufe(form, "button7_Click_1", null, EventArgs.Empty);

            Assert.True(File.Exists("Collagen/picture_0000.jpg"));
            Assert.True(File.Exists("xampp/htdocs/picture_0000.jpg"));
            // 720 pt is 10 inches or 25.4 cm; at 153.6 pixels per cm that gives 3901.44, so a
            // width of 3901 pixels confirms that the default slide size was exported.
            using (var collage = new Bitmap("Collagen/picture_0000.jpg"))
            {
                // 720 x 540 pt, 153,6 Pixel je cm
                Assert.Equal(3901, collage.Width);
            }
            Assert.Equal(9, form.countprinter);
            Assert.Equal(event_vorher + 1, Settings.Default.cEvent);
            Assert.Equal("9", Ui(() => Control<TextBox>("textBox1").Text));
            Assert.EndsWith("picture_0000.jpg", Feld<string>(form, "lastPic"));
        }

        [Fact]
        public void Fotolauf_MitTastaturBuzzer_MachtCollageUndRaeumtAuf()
        {
            // Bildvorlage mit einem transparenten Platzhalter, gespeichert wie nach dem Collagen-Editor
            using (var vorlage = new Bitmap(600, 400))
            {
                using (Graphics g = Graphics.FromImage(vorlage))
                {
                    g.Clear(Color.White);
                }
                // The area from (100,100) to (499,299) becomes fully transparent; it matches the
                // mask below and the Rectangle(100, 100, 400, 200) passed to SelectedCollage.
                for (int y = 100; y < 300; y++)
                {
                    for (int x = 100; x < 500; x++)
                    {
                        vorlage.SetPixel(x, y, Color.Transparent);
                    }
                }
                vorlage.Save("lauf_vorlage.png");
                // The JPEG copy is the thumbnail; JPEG has no alpha channel, so the transparent
                // area is not kept in it.
                vorlage.Save("lauf_thumb.jpg");
            }
            // The mask has the same 600 x 400 size, with 255 inside the placeholder and 0
            // elsewhere; Data is indexed as [y, x, channel].
            var maske = new Emgu.CV.Image<Emgu.CV.Structure.Gray, byte>(600, 400);
            for (int y = 100; y < 300; y++)
            {
                for (int x = 100; x < 500; x++)
                {
                    maske.Data[y, x, 0] = 255;
                }
            }
            SetzeFeld(form, "vorlage", Path.GetFullPath("lauf_vorlage.png"));
            Ui(() => form.SelectedCollage(Path.GetFullPath("lauf_thumb.jpg"), new VorlageDaten(new System.Collections.Generic.List<Emgu.CV.Image<Emgu.CV.Structure.Gray, byte>> { maske },
                new[] { new Rectangle(100, 100, 400, 200) }, new[] { 0f }, new[] { 0 }, false, "", Color.Black, 40, Point.Empty)));
            Assert.Equal(1, Feld<int>(form, "anzahlBilder"));

            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            // Space becomes the buzzer key that OnKeypress receives later; the test clears
            // buzzerTaste and saves the settings at its end, so later tests do not inherit this
            // key.
            Ui(() => form.selectedBuzzerKey(Keys.Space));
            Rufe(form, "comboBox1_Click", null, EventArgs.Empty);
            Ui(() => Control<ComboBox>("comboBox1").SelectedIndex = 2);
            Rufe(form, "button1_Click", null, EventArgs.Empty);
            Assert.True(form.runningflag);

            Rufe(form, "OnKeypress", form, new KeyEventArgs(Keys.Space));
            // The run is not finished when OnKeypress returns, so the test polls for up to 60 s
            // until the collage exists and TempBilder has been emptied.
            Assert.True(Warte(() => File.Exists("Collagen/picture_0000.jpg") && Directory.GetFiles("TempBilder").Length == 0, 60000));
            Assert.True(File.Exists("xampp/htdocs/picture_0000.jpg"));
            Assert.NotEmpty(Directory.GetFiles("Einzelbilder"));
            Assert.Equal(Settings.Default.cEvent.ToString(), Ui(() => Control<TextBox>("textBox5").Text));
            // A second click on button1 ends the running state, which the false runningflag
            // confirms.
            Rufe(form, "button1_Click", null, EventArgs.Empty);
            Assert.False(form.runningflag);
            Settings.Default.buzzerTaste = "";
            Settings.Default.Save();
        }

        [Fact]
        public void Nachdruck_ZiehtKopienAbUndPrueftBereich()
        {
            // A blank 300 x 200 picture is saved as a collage, and letztesBildAnzeigen runs before
            // button6 so that the form has a last collage to reprint.
            using (var bild = new Bitmap(300, 200))
            {
                bild.Save("Collagen/picture_0003.jpg");
            }
            Rufe(form, "letztesBildAnzeigen");
            form.countprinter = 5;
            Ui(() => Control<TextBox>("textBox7").Text = "2");
            // Two copies with 5 sheets left: the test expects countprinter to fall to 3 and
            // textBox7 to return to "1".
            Rufe(form, "button6_Click", null, EventArgs.Empty);
            Assert.Equal(3, form.countprinter);
            Assert.Equal("1", Ui(() => Control<TextBox>("textBox7").Text));

            Ui(() => Control<TextBox>("textBox7").Text = "4");
            // With only 3 sheets left, 4 copies must bring up a message, checked as a non-null
            // result, and must leave countprinter unchanged.
            Assert.NotNull(RufeMitMeldung(form, "button6_Click", null, EventArgs.Empty));
            Assert.Equal(3, form.countprinter);
            Ui(() => Control<TextBox>("textBox7").Text = "21");
            // A request for 21 copies must also bring up a message and leave countprinter
            // unchanged.
            Assert.NotNull(RufeMitMeldung(form, "button6_Click", null, EventArgs.Empty));
            Assert.Equal(3, form.countprinter);
        }

        [Fact]
        public void F12_VerlaesstVollbildUndKehrtBeiLaufendemBoothZurueck()
        {
            // runningflag is set directly, so F12 is tested as in a running booth without starting
            // a session.
            form.runningflag = true;
            Ui(() => Control<ComboBox>("comboBox1").SelectedIndex = 0);
            Rufe(form, "OnKeypress", form, new KeyEventArgs(Keys.F12));
            Assert.True(Ui(() => form.fullscreen));
            // After the first F12 the form must report full screen at once; after the second,
            // fullscreen has up to 2 s to turn false, so a delayed change still passes.
            Rufe(form, "OnKeypress", form, new KeyEventArgs(Keys.F12));
            Assert.True(Warte(() => !Ui(() => form.fullscreen), 2000));
            form.runningflag = false;
        }
    }
}

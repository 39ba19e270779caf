/*
 * Exercises the touchscreen window that the main form opens when a booth run starts. StarteBooth
 * opens the camera session, selects the screen buzzer and presses start, then reads the TouchForm
 * from the main form's field. One test presses the on-screen buzzer and waits for the first photo;
 * the other picks a background by clicking its thumbnail. Dispose stops a running booth, waits for
 * a press in progress, closes the form and removes created files and the background setting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Canon.Properties;
using CanonSDKTutorial;
using TouchscreenWF;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Touchscreen: Buzzer-Seite startet einen Lauf, Hintergrund-Seite wählt den Hintergrund.</summary>
    public class TouchFormTests : IDisposable
    {
        private readonly MainForm form = StarteMainForm();
        /// <summary>
        /// An invalid image placed in the backgrounds folder; Dispose deletes it.
        /// </summary>
        private readonly string kaputt = Path.Combine(Ordner, "Greenscreen Hintergründe", "kaputt.jpg");

        public void Dispose()
        {
            // Pressing start again while running ends the run.
            if (form.runningflag)
            {
                Rufe(form, "button1_Click", null, EventArgs.Empty);
            }
            // Erst schließen, wenn ein laufender Durchgang fertig ist
            Warte(() => !Feld<bool>(form, "BuzzerPressedFlag"), 20000);
            Schliesse(form);
            File.Delete(kaputt);
            foreach (string datei in Directory.GetFiles("TempBilder"))
            {
                File.Delete(datei);
            }
            // Restores the default background in the saved settings.
            Settings.Default.neuerHintergrund = Hintergrund;
            Settings.Default.Save();
        }

        // Wie Start Booth mit dem Bildschirm-Buzzer (ohne Bildvorlage, damit kein Collagen-Editor gebaut wird)
        private TouchForm StarteBooth()
        {
            // Order matters: the session opens first, then the screen buzzer is selected and the
            // template flag set, and only then start is pressed.
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            Rufe(form, "comboBox1_Click", null, EventArgs.Empty);
            Ui(() => Feld<ComboBox>(form, "comboBox1").SelectedIndex = 0);
            SetzeFeld(form, "powerPointCollagenFlag", true);
            Rufe(form, "button1_Click", null, EventArgs.Empty);
            Assert.True(form.runningflag);
            return Feld<TouchForm>(form, "touchscreen");
        }

        [Fact]
        public void BuzzerSeite_KlickVerstecktUndStartetLauf()
        {
            foreach (string datei in Directory.GetFiles("TempBilder"))
            {
                File.Delete(datei);
            }
            // A one-second wait time keeps the countdown short.
            SetzeFeld(form, "warteZeit", 1);
            TouchForm touch = StarteBooth();
            Assert.True(Ui(() => touch.Visible && touch.tabControl1.SelectedTab == touch.tabPage3));
            // Ein Bildschirm (Test-Bildschirm 1600x900, größer als der Entwurf): Touchscreen darüber, Buzzer mittig
            Assert.Equal(Screen.PrimaryScreen.Bounds, Ui(() => touch.Bounds));
            PictureBox buzzer = Feld<PictureBox>(touch, "pbBuzzer");
            Rectangle aufSchirm = Ui(() => buzzer.RectangleToScreen(buzzer.ClientRectangle));
            // The buzzer's horizontal center must lie within 5 px of the screen center.
            Assert.InRange(aufSchirm.Left + aufSchirm.Width / 2 - Screen.PrimaryScreen.Bounds.Width / 2, -5, 5);

            // The click hides the touchscreen and starts the run, which sets BuzzerPressedFlag.
            Rufe(touch, "pbBuzzer_Click", null, EventArgs.Empty);

            Assert.False(Ui(() => touch.Visible));
            Assert.True(Warte(() => Feld<bool>(form, "BuzzerPressedFlag"), 5000));
            // Countdown 1 s nach 2 s Anlauf, dann das erste Foto im Temp-Ordner
            Assert.True(Warte(() => Directory.GetFiles("TempBilder").Length > 0, 15000));
        }

        [Fact]
        public void HintergrundSeite_BeruehrungSetztHintergrund()
        {
            // Ungültige Bilddatei: wird still übersprungen
            File.WriteAllText(kaputt, "kein Bild");
            // Greenscreen ist in der Free-Version gesperrt, hier direkt eingeschaltet
            Ui(() => Feld<CheckBox>(form, "GreenscreenSwitch").Checked = true);
            TouchForm touch = StarteBooth();
            // With greenscreen on, the run opens on the background page instead of the buzzer.
            Assert.True(Ui(() => touch.Visible && touch.tabControl1.SelectedTab == touch.tabPage1));
            PictureBox[] bilder = Ui(() => Feld<FlowLayoutPanel>(touch, "flowLayoutPanel1").Controls.OfType<PictureBox>().ToArray());
            // Only the valid image becomes a thumbnail, its path held in Tag.
            PictureBox bild = Assert.Single(bilder);
            Assert.Equal(Path.GetFullPath(Hintergrund), Path.GetFullPath((string)bild.Tag));
            // Cleared, so the click visibly sets the value.
            SetzeFeld(form, "neuerHintergrund", "");

            // The thumbnail is passed as sender, from whose Tag the handler takes the path.
            Rufe(touch, "Hintergrund_Click", bild, EventArgs.Empty);

            Assert.Equal((string)bild.Tag, Feld<string>(form, "neuerHintergrund"));
            Assert.Equal((string)bild.Tag, Settings.Default.neuerHintergrund);
            // Hintergrund gewählt: der Touchscreen zeigt danach den Buzzer
            Assert.True(Ui(() => touch.Visible && touch.tabControl1.SelectedTab == touch.tabPage3));
        }
    }
}

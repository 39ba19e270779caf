/*
 * Drives the main window through reflection on one shared UI thread. Each test gets a freshly
 * built and shown form, fires private event handlers by name through Rufe, reads private fields
 * through Feld, and checks controls, status images and the persisted Settings. Settings.Default is
 * shared and written by the handlers, so several tests put values back at the end to keep later
 * tests starting from the same state. Dispose closes the form after every test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Canon.Properties;
using CanonSDKTutorial;
using EDSDKLib;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Start, Kamera, Voreinstellungen, Zahlen, Buzzer- und Monitorwahl, Dateien und Fehler.</summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit constructs the class anew for each test, so this initializer gives every test its
        /// own newly shown form.
        /// </summary>
        private readonly MainForm form = StarteMainForm();

        public void Dispose()
        {
            Schliesse(form);
        }

        /// <summary>
        /// Looks a control up by its field name through reflection; the callers wrap property
        /// access in Ui, because WinForms controls may only be touched on the thread that created
        /// them.
        /// </summary>
        private T Control<T>(string name)
        {
            return Feld<T>(form, name);
        }

        [Fact]
        public void Start_OeffnetFensterMitTabsStatusUndWebserver()
        {
            Assert.Equal(3, Ui(() => Control<TabControl>("tabControl1").TabPages.Count));
            // Only the first two buzzer entries are fixed; the list may hold more after them.
            var buzzer = Ui(() => Control<ComboBox>("comboBox1").Items.Cast<object>().Select(o => o.ToString()).ToList());
            Assert.Equal(new[] { "Screen", "Tastatur" }, buzzer.Take(2));
            // Assert.Same compares instances, so the status boxes must show exactly the form's
            // shared check-mark images, not equal copies.
            Assert.Same(form.hakengrau, Ui(() => Control<PictureBox>("pbStatusKamera").Image));
            Assert.Same(form.hakengruen, Ui(() => Control<PictureBox>("pbStatusToner").Image));
            Assert.Equal("Webserver Online", Ui(() => Control<Label>("label1").Text));
            // The window title must contain whatever text the version label shows.
            Assert.Contains(Ui(() => form.label25.Text), Ui(() => form.Text));
        }

        [Fact]
        public void Kamera_VerbindenTrennenUndAbschalten()
        {
            // The test setup presents exactly one camera in the list.
            Assert.Equal(1, Ui(() => Control<ListBox>("CameraListBox").Items.Count));
            // The same handler toggles: the first call opens the session and enables Start Booth,
            // the second closes it and disables it again.
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            Assert.Equal("Trennen", Ui(() => form.SessionButton.Text));
            Assert.True(Ui(() => form.btnStartBooth.Enabled));
            Assert.Same(form.hakengruen, Ui(() => Control<PictureBox>("pbStatusKamera").Image));
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            Assert.Equal("Verbinden", Ui(() => form.SessionButton.Text));
            Assert.False(Ui(() => form.btnStartBooth.Enabled));

            // Die Kamera schaltet sich ab: Sitzung zu, Status rot, Liste neu
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            // The session is reopened first so the shutdown handler has an open session to close;
            // afterwards the camera status is red, not grey.
            Rufe(form, "CameraHandler_CameraHasShutdown", null, EventArgs.Empty);
            // Checks the handler's own session flag as well as the button text.
            Assert.False(Feld<SDKHandler>(form, "CameraHandler").CameraSessionOpen);
            Assert.Equal("Verbinden", Ui(() => form.SessionButton.Text));
            Assert.Same(form.hakenrot, Ui(() => Control<PictureBox>("pbStatusKamera").Image));
        }

        [Fact]
        public void Voreinstellung_TagUndRueck_StelltAlteWerteWiederHer()
        {
            Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
            var kamera = Feld<SDKHandler>(form, "CameraHandler");
            // The current Av, Tv and ISO are kept as strings so the restore step can be compared
            // exactly.
            string av = kamera.GetStringSetting(PropertyID.Av), tv = kamera.GetStringSetting(PropertyID.Tv), iso = kamera.GetStringSetting(PropertyID.ISO);
            // The night preset sets fixed values: aperture 5.6, 1/125 s, ISO 640 and white balance
            // 2.
            Rufe(form, "btnModeNacht_Click", null, EventArgs.Empty);
            Assert.Equal("5.6", kamera.GetStringSetting(PropertyID.Av).Trim());
            Assert.Equal("1/125", kamera.GetStringSetting(PropertyID.Tv));
            Assert.Equal("ISO 640", kamera.GetStringSetting(PropertyID.ISO));
            Assert.Equal(2u, kamera.GetSetting(PropertyID.WhiteBalance));
            // The restore handler must bring back exactly the values read before the preset.
            Rufe(form, "btnModeRueck_Click", null, EventArgs.Empty);
            Assert.Equal(av, kamera.GetStringSetting(PropertyID.Av));
            Assert.Equal(tv, kamera.GetStringSetting(PropertyID.Tv));
            Assert.Equal(iso, kamera.GetStringSetting(PropertyID.ISO));
        }

        [Fact]
        public void Zahlen_BereichspruefungenUndZuruecksetzen()
        {
            // 16 prints is rejected: a message box appears, RufeMitMeldung closes it, and the
            // stored count stays 1.
            Ui(() => Control<TextBox>("textBox3").Text = "16");
            Assert.NotNull(RufeMitMeldung(form, "textBox3_Leave", null, EventArgs.Empty));
            Assert.Equal(1, Settings.Default.anzahlAusdrucke);

            // Non-numeric text shows a message, sets the counter to 0 and turns the toner status
            // red.
            Ui(() => Control<TextBox>("textBox1").Text = "abc");
            Assert.NotNull(RufeMitMeldung(form, "textBox1_Leave", null, EventArgs.Empty));
            Assert.Equal(0, form.countprinter);
            Assert.Same(form.hakenrot, Ui(() => Control<PictureBox>("pbStatusToner").Image));
            // A valid number is stored directly, with no message to close.
            Ui(() => Control<TextBox>("textBox1").Text = "40000");
            Rufe(form, "textBox1_Leave", null, EventArgs.Empty);
            Assert.Equal(40000, Settings.Default.cPrinter);
            // button5 resets the printer counter to 400 and writes it back into the text box.
            Rufe(form, "button5_Click", null, EventArgs.Empty);
            Assert.Equal(400, Settings.Default.cPrinter);
            Assert.Equal("400", Ui(() => Control<TextBox>("textBox1").Text));

            // A non-zero event count makes the reset by button4_Click_1 visible in the stored
            // cEvent.
            form.countevent = 7;
            Rufe(form, "button4_Click_1", null, EventArgs.Empty);
            Assert.Equal(0, Settings.Default.cEvent);
        }

        [Fact]
        public void Buzzerwahl_TastaturMitLeertaste_UndMonitorwahlBleibt()
        {
            // "Tastatur" öffnet den Tastendialog; die Leertaste wird der Buzzer.
            IAsyncResult wahl = Ui(() => Control<ComboBox>("comboBox1").BeginInvoke(new Action(() => Control<ComboBox>("comboBox1").SelectedIndex = 1)));
            // BeginInvoke returns at once, leaving the test thread free to find the modal key
            // dialog that this selection opens; a blocking Ui call would wait until the dialog
            // closed.
            Form dialog = null;
            // Polls for up to 5 s, since the dialog only appears once the queued selection has
            // run.
            Assert.True(Warte(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Buzzer Taste"))) != null, 5000));
            // OnKeyDown is protected, so it is invoked by reflection to simulate pressing Space in
            // the dialog.
            Ui(() => typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { new KeyEventArgs(Keys.Space) }));
            // After the dialog closes, the combo box shows the chosen key in brackets.
            Assert.True(Warte(() => Ui(() => Control<ComboBox>("comboBox1").Text) == "[Space]", 5000));
            Assert.True(Feld<bool>(form, "externBuzzerflag"));
            Assert.Same(form.hakengruen, Ui(() => Control<PictureBox>("pbStatusBuzzer").Image));
            Assert.Equal("Space", Settings.Default.buzzerTaste);

            // Index 0 switches back to the on-screen buzzer.
            Ui(() => Control<ComboBox>("comboBox1").SelectedIndex = 0);
            Assert.True(Feld<bool>(form, "virtualBuzzerFlag"));

            // A second monitor entry is added so that index 1 exists; selecting it stores 1.
            Ui(() => Control<ComboBox>("comboBox3").Items.Add("Monitor 2"));
            Ui(() => Control<ComboBox>("comboBox3").SelectedIndex = 1);
            Assert.Equal(1, Settings.Default.bildschirm);
            // Resets monitor and key in the saved settings for later tests.
            Settings.Default.bildschirm = 0;
            Settings.Default.buzzerTaste = "";
            Settings.Default.Save();
        }

        [Fact]
        public void Greenscreen_FarbanpassungUndKomprimieren_BauenKeyerNeu()
        {
            // Keeps the current keyer instance to prove later that a setting change replaces it.
            object keyer = Feld<object>(form, "chroma");
            // radioButton2 sets RGB adjustment; radioButton3 switches to exposure adjustment and
            // clears the RGB flag.
            Ui(() => Control<RadioButton>("radioButton2").Checked = true);
            Assert.True(Settings.Default.RGBfarbanpassungsflag);
            Assert.False(Settings.Default.Belichtungfarbanpassungsflag);
            Ui(() => Control<RadioButton>("radioButton3").Checked = true);
            Assert.False(Settings.Default.RGBfarbanpassungsflag);
            Assert.True(Settings.Default.Belichtungfarbanpassungsflag);
            // Turning compression on sets pyrdownflag and builds a new keyer object.
            Ui(() => Control<CheckBox>("checkBox2").Checked = true);
            Assert.True(Settings.Default.pyrdownflag);
            Assert.NotSame(keyer, Feld<object>(form, "chroma"));
            // Puts the radio buttons and the checkbox back to their defaults.
            Ui(() => Control<RadioButton>("radioButton1").Checked = true);
            Ui(() => Control<CheckBox>("checkBox2").Checked = false);
        }

        [Fact]
        public void Bildschirm_CountdownAlsBilderOderText()
        {
            // Index 1 selects the image countdown, both on the form field and in the settings;
            // index 0 returns to text.
            Ui(() => Control<ComboBox>("comboBox2").SelectedIndex = 1);
            Assert.True(form.countdownImg);
            Assert.True(Settings.Default.countdownImg);
            Ui(() => Control<ComboBox>("comboBox2").SelectedIndex = 0);
            Assert.False(Settings.Default.countdownImg);
        }

        [Fact]
        public void Dateien_WlanOrdnerLeeren()
        {
            // The relative path resolves against the working folder set by Umgebung, so the clear
            // handler finds this file.
            File.WriteAllText("xampp/htdocs/picture_0001.jpg", "x");
            Rufe(form, "btnWlanOrdnerDelete_Click", null, EventArgs.Empty);
            Assert.Empty(Directory.GetFiles("xampp/htdocs"));
        }

        [Fact]
        public void Fehler_ErrorLogSchreibtBerichtMitEinstellungen()
        {
            int vorher = Directory.GetFiles("Fehlerlogs").Length;
            Ui(() => form.ErrorLog(new InvalidOperationException("Testfehler")));
            // Searches every report for the message, because the folder may already hold reports
            // from earlier tests.
            string bericht = Directory.GetFiles("Fehlerlogs").Select(File.ReadAllText).FirstOrDefault(t => t.Contains("Testfehler"));
            Assert.NotNull(bericht);
            // Besides the exception, the report includes settings such as the printer counter.
            Assert.Contains("Printer Counter:", bericht);
        }
    }
}

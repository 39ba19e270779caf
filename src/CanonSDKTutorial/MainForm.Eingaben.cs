/*
 * Event handlers for the input controls of the settings screen, plus an error report writer. The
 * handlers cover the buzzer source, the fullscreen monitor, the print and event counters, the
 * number of prints and the number of pictures per collage. Most handlers validate the input, copy
 * it into a form field and into the application settings, then call Save so the value persists.
 * Status picture boxes show the outcome by swapping between the grey, green and red images held in
 * hakengrau, hakengruen and hakenrot. The buzzer list filled by comboBox1_Click must match the
 * index order that comboBox1_SelectedIndexChanged expects. ErrorLog reads the exception, the saved
 * settings, these fields and the controls, and appends them to a text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using EDSDKLib;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Emgu.CV;
using Emgu.CV.Structure;
using Microsoft.Office.Interop.PowerPoint;
using Siticone.UI.WinForms;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using System.Net.Http;
using Microsoft.Win32;

namespace CanonSDKTutorial
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Rebuilds the buzzer list on every click, so the positions are fixed: 0 is the on-screen
        /// buzzer and 1 is keyboard capture. When a key is stored it appears at position 2 and
        /// serial ports start at 3. Otherwise ports start at 2. comboBox1_SelectedIndexChanged
        /// relies on exactly this layout.
        /// </summary>
        private void comboBox1_Click(object sender, EventArgs e)
        {
            // Clearing first stops port names and the key entry from piling up when the list is
            // opened more than once.
            comboBox1.Items.Clear();
            comboBox1.Items.Add("Screen");
            comboBox1.Items.Add("Tastatur");
            // The stored key is shown in square brackets, for example "[F5]" when buzzerKey holds
            // "F5". The empty string is the marker for no key, and then nothing is added at
            // position 2.
            if (buzzerKey != "") comboBox1.Items.Add("[" + buzzerKey + "]");

            // GetPortNames is called twice, once for the count and once for the entries. The list
            // shows the ports present at the moment of the click.
            if (SerialPort.GetPortNames().Length >= 1)
            {
                comboBox1.Items.AddRange(SerialPort.GetPortNames());
            }
            else
            {
                // With no serial port found, the status only turns grey. The screen and keyboard
                // entries stay in the list, and the current selection and flags are not changed
                // here.
                pbStatusBuzzer.Image = hakengrau;
            }
        }

        /// <summary>
        /// Maps the selected position to a buzzer mode through two flags. virtualBuzzerFlag true
        /// means on-screen buzzer, and externBuzzerflag true means keyboard key. Both false means
        /// the serial port named in port. Any exception in the switch falls back to the on-screen
        /// buzzer with a red status.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // An index of -1 (no selection) reaches the default case, where the null
                // SelectedItem throws. The catch then switches to the on-screen buzzer and shows
                // red.
                switch (comboBox1.SelectedIndex)
                {
                    // On-screen buzzer: grey status, because no external device is involved.
                    case 0:
                        pbStatusBuzzer.Image = hakengrau;
                        virtualBuzzerFlag = true;
                        externBuzzerflag = false;
                        break;
                    // Keyboard mode clears both flags before the dialog. Until a key is confirmed,
                    // neither the keyboard nor the screen buzzer is active.
                    case 1:
                        externBuzzerflag = false;
                        virtualBuzzerFlag = false;
                        pbStatusBuzzer.Image = hakengrau;
                        // Tastatur: ein kleiner Dialog nimmt die Taste auf, die der Buzzer sein soll.
                        Keys taste = Keys.None;
                        // A throwaway modal form captures one key press. Its result comes back
                        // through the local variable taste, which the lambda below writes.
                        Form tastenDialog = new Form();
                        tastenDialog.Text = "Buzzer Taste";
                        tastenDialog.ClientSize = new Size(320, 80);
                        tastenDialog.StartPosition = FormStartPosition.CenterParent;
                        tastenDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                        // With KeyPreview on, the form gets KeyDown before the child label. Any
                        // key press is therefore caught, whichever control has focus.
                        tastenDialog.KeyPreview = true;
                        tastenDialog.Controls.Add(new Label { Text = "Drücke die Taste für den Buzzer", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                        // The first KeyDown records the key code and closes the dialog. One key
                        // press is all the dialog reads.
                        tastenDialog.KeyDown += (s, k) => { taste = k.KeyCode; tastenDialog.Close(); };
                        // ShowDialog blocks until the dialog closes. If it is closed with the
                        // window button instead of a key, taste stays Keys.None.
                        tastenDialog.ShowDialog(this);
                        // The captured key, possibly Keys.None, is handed to selectedBuzzerKey.
                        // After this call, the value of buzzerKey decides which mode is selected
                        // below.
                        selectedBuzzerKey(taste);
                        // Die Liste zeigt danach [Taste] an Stelle 2; ohne Taste bleibt der Bildschirm-Buzzer.
                        comboBox1_Click(sender, e);
                        // Assigning SelectedIndex raises this handler again whenever the index
                        // changes. Position 2 then runs the keyboard case, which sets
                        // externBuzzerflag and shows green. Position 0 runs the screen case when
                        // no key is stored.
                        comboBox1.SelectedIndex = buzzerKey != "" ? 2 : 0;
                        break;
                    // The guard makes position 2 mean the key entry only when one exists. With
                    // buzzerKey empty, position 2 holds the first serial port and falls through to
                    // default.
                    case 2 when buzzerKey != "":
                        externBuzzerflag = true;
                        virtualBuzzerFlag = false;
                        pbStatusBuzzer.Image = hakengruen;
                        break;
                    // Every remaining position is a serial port. The entry text, such as "COM3",
                    // becomes the port name.
                    default:
                        // Setting PortName on a SerialPort that is already open throws
                        // InvalidOperationException. Here that lands in the catch, which shows red
                        // and enables the on-screen buzzer.
                        port.PortName = comboBox1.SelectedItem.ToString();
                        virtualBuzzerFlag = false;
                        externBuzzerflag = false;
                        pbStatusBuzzer.Image = hakengruen;
                        break;
                }
            }
            catch
            {
                // The fallback sets only virtualBuzzerFlag. externBuzzerflag keeps whatever value
                // it had before the failure.
                pbStatusBuzzer.Image = hakenrot;
                virtualBuzzerFlag = true;
            }
        }

        /// <summary>
        /// The index is stored as is, so -1 is saved when the selection is cleared.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Der gewählte Monitor gilt für das Vollbild (fullscreenMode) und bleibt gespeichert.
            bildschirm = comboBox3.SelectedIndex;
            // Both the field and the persisted setting are updated, so the chosen monitor is kept
            // across restarts.
            Canon.Properties.Settings.Default.bildschirm = bildschirm;
            Canon.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Sets the paper counter to 400 prints and marks the toner status green. The field, the
        /// saved setting and textBox1 then agree.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)  //Drucker Counter reset
        {
            // The value 400 is written directly, independent of what textBox1 held before.
            countprinter = 400;
            Canon.Properties.Settings.Default.cPrinter = countprinter;
            Canon.Properties.Settings.Default.Save();
            textBox1.Text = countprinter.ToString();
            pbStatusToner.Image = hakengruen;
        }

        /// <summary>
        /// Resets the event counter to zero in the field, the saved setting and textBox5, so they
        /// stay consistent.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)    //Counter setzen
        {
            countevent = 0;
            Canon.Properties.Settings.Default.cEvent = countevent;
            Canon.Properties.Settings.Default.Save();
            textBox5.Text = countevent.ToString();
        }

        /// <summary>
        /// Accepts a number of prints when the text parses as an integer below 16. Anything else
        /// shows the message and stores 1. For example, "3" is saved as 3, while "20" or "abc" both
        /// end as 1.
        /// </summary>
        private void textBox3_Leave(object sender, EventArgs e)     //Anzahl der Ausdrucke
        {
            int i;
            // TryParse guards the int.Parse calls below. Because && short-circuits, int.Parse only
            // runs on text that already parsed, so it cannot throw here.
            bool success = int.TryParse(textBox3.Text, out i);
            // Only the upper bound is checked. The accepted range is every integer below 16.
            if (success == true && int.Parse(textBox3.Text) < 16)
            {
                anzahldruck = int.Parse(textBox3.Text);
                Canon.Properties.Settings.Default.anzahlAusdrucke = anzahldruck;
                Canon.Properties.Settings.Default.Save();
            }
            else
            {
                MessageBox.Show("Der angegebene Wert darf nicht größer als 15 sein");
                // The fallback is written back to the text box and the settings, so the screen
                // never shows a value that differs from the stored one.
                anzahldruck = 1;
                textBox3.Text = anzahldruck.ToString();
                Canon.Properties.Settings.Default.anzahlAusdrucke = anzahldruck;
                Canon.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Accepts 1 to 9 pictures per collage and marks green. Any other input stores 1 and marks
        /// red. For example, "4" gives 4 with green, while "0", "10" or "x" give 1 with red.
        /// </summary>
        private void textBox4_Leave(object sender, EventArgs e)     //Anzahl der Bilder
        {
            int i;
            bool success = int.TryParse(textBox4.Text, out i);
            // Both bounds are exclusive in the comparison, so 0 and 10 are rejected and 1 through
            // 9 pass.
            if (success == true && int.Parse(textBox4.Text) > 0 && int.Parse(textBox4.Text) < 10)  //Werte von 1-9
            {
                anzahlBilder = int.Parse(textBox4.Text);
                Canon.Properties.Settings.Default.anzBilder = anzahlBilder;
                Canon.Properties.Settings.Default.Save();
                pbStatusAnzahlBilder.Image = hakengruen;
            }
            else
            {
                // After this message the stored value is a valid 1, yet the status stays red to
                // show that the entry was rejected.
                MessageBox.Show("Der angegebene Wert muss zwischen 1 und 9 liegen! ");
                anzahlBilder = 1;
                textBox4.Text = anzahlBilder.ToString();
                Canon.Properties.Settings.Default.anzBilder = anzahlBilder;
                Canon.Properties.Settings.Default.Save();
                // Red here marks the rejected entry, not an invalid saved value.
                pbStatusAnzahlBilder.Image = hakenrot;
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the number of prints left on the roll. Any integer is accepted, and the toner
        /// status turns green only for a count above zero.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e)     //Anzahl an der Rolle enthaltenen Ausdrucke deklarieren
        {
            int i;
            // Only parseability is checked, so negative numbers are accepted and saved like any
            // other integer.
            bool success = int.TryParse(textBox1.Text, out i);
            if (success == true)
            {
                // The text already parsed, so Convert.ToInt32 yields the same value here. Writing
                // the text back afterwards normalises input such as "007" to "7".
                countprinter = Convert.ToInt32(textBox1.Text);
                Canon.Properties.Settings.Default.cPrinter = countprinter;
                Canon.Properties.Settings.Default.Save();
                textBox1.Text = countprinter.ToString();
                // Zero or a negative count shows red, because no prints are left to make.
                if (countprinter > 0) pbStatusToner.Image = hakengruen;
                else pbStatusToner.Image = hakenrot;
            }
            else
            {
                // Non-numeric input is replaced by zero everywhere, and the status turns red.
                MessageBox.Show("Der angegebene Wert ist keine Zahl!");
                textBox1.Text = "0";
                countprinter = 0;
                Canon.Properties.Settings.Default.cPrinter = countprinter;
                Canon.Properties.Settings.Default.Save();
                pbStatusToner.Image = hakenrot;
            }
        }

        /// <summary>
        /// Builds a plain-text report of one exception together with the current settings, form
        /// fields and control states, then appends it to a timestamped file. Each value is read
        /// inside its own try, so one failing read only puts a "-------" placeholder on that line.
        /// The outer catch drops any other failure, including a failed file write, without a
        /// message.
        /// </summary>
        public void ErrorLog(Exception e)// Logt Fehler fortlaufend.
        {
            try
            {
                // The exception parts come first, then the assembly version from the running
                // executable. e.ToString repeats message and stack trace in its own format.
                // InnerException is concatenated directly, so its text is empty when it is null.
                string Err = (e.Message + Environment.NewLine + Environment.NewLine + e.TargetSite + Environment.NewLine + Environment.NewLine + e.Source + Environment.NewLine + Environment.NewLine + e.InnerException + Environment.NewLine + Environment.NewLine + e.StackTrace + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine + e.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine + "------------------------------------BENUTZER SETTINGS: -------------------------------------" + Environment.NewLine + "Versions Nummer:                                              " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + Environment.NewLine + Environment.NewLine + "VERANSTALTUNGSSPEZIFISCH:" + Environment.NewLine);
                // Each line pads the label with spaces so the values form a column in the text
                // file. When reading a setting throws, the placeholder version of the same label
                // is appended instead.
                try { Err += "Vorlage:                                                      " + Canon.Properties.Settings.Default.vorlage + Environment.NewLine; } catch { Err += "Vorlage:                                                      -------" + Environment.NewLine; }
                try { Err += "Vorlage Pfad:                                                 " + Canon.Properties.Settings.Default.vorlagepfad + Environment.NewLine; } catch { Err += "Vorlage Pfad:                                                 -------" + Environment.NewLine; }
                try { Err += "Anzahl der Bilder auf der Collage:                            " + Canon.Properties.Settings.Default.anzBilder + Environment.NewLine; } catch { Err += "Anzahl der Bilder auf der Collage:                            -------" + Environment.NewLine; }
                try { Err += "Anzahl der Ausdrucke:                                         " + Canon.Properties.Settings.Default.anzahlAusdrucke + Environment.NewLine; } catch { Err += "Anzahl der Ausdrucke:                                         -------" + Environment.NewLine; }
                try { Err += "Printer Counter:                                              " + Canon.Properties.Settings.Default.cPrinter + Environment.NewLine; } catch { Err += "Printer Counter:                                              -------" + Environment.NewLine; }
                try { Err += "Event Counter:                                                " + Canon.Properties.Settings.Default.cEvent + Environment.NewLine + Environment.NewLine; } catch { Err += "Event Counter:                                                -------" + Environment.NewLine; }
                // The section headers are appended outside any try and always appear, even when
                // every value below them fails.
                Err += "VARIABLE GRUNDEINSTELLUNGEN: " + Environment.NewLine;
                try { Err += "Datei Startbildschirm:                                        " + Canon.Properties.Settings.Default.wallpaper + Environment.NewLine; } catch { Err += "Datei Startbildschirm:                                        -------" + Environment.NewLine; }
                try { Err += "Bild Datei Berechnung:                                        " + Canon.Properties.Settings.Default.berechnung + Environment.NewLine; } catch { Err += "Bild Datei Berechnung:                                        -------" + Environment.NewLine; }
                try { Err += "Farbe Countdown:                                              " + Canon.Properties.Settings.Default.countdownColor + Environment.NewLine; } catch { Err += "Farbe Countdown:                                              -------" + Environment.NewLine; }
                try { Err += "Countdown Image Flag:                                         " + Canon.Properties.Settings.Default.countdownImg + Environment.NewLine; } catch { Err += "Countdown Image Flag:                                         -------" + Environment.NewLine; }
                try { Err += "Countdown Bild 1:                                             " + Canon.Properties.Settings.Default.countdownImg1 + Environment.NewLine; } catch { Err += "Countdown Bild 1:                                             -------" + Environment.NewLine; }
                try { Err += "Countdown Bild 2:                                             " + Canon.Properties.Settings.Default.countdownImg2 + Environment.NewLine; } catch { Err += "Countdown Bild 2:                                             -------" + Environment.NewLine; }
                try { Err += "Countdown Bild 3:                                             " + Canon.Properties.Settings.Default.countdownImg3 + Environment.NewLine; } catch { Err += "Countdown Bild 3:                                             -------" + Environment.NewLine; }
                try { Err += "Countdown Bild 4:                                             " + Canon.Properties.Settings.Default.countdownImg4 + Environment.NewLine; } catch { Err += "Countdown Bild 4:                                             -------" + Environment.NewLine; }
                try { Err += "Countdown Bild 5:                                             " + Canon.Properties.Settings.Default.countdownImg5 + Environment.NewLine; } catch { Err += "Countdown Bild 5:                                             -------" + Environment.NewLine; }
                try { Err += "Countdown Pfad:                                               " + Canon.Properties.Settings.Default.countdownpfad + Environment.NewLine; } catch { Err += "Countdown Pfad:                                               -------" + Environment.NewLine; }
                try { Err += "Bild Virtueller Buzzer Normal:                                " + Canon.Properties.Settings.Default.buzzerNormalImg + Environment.NewLine; } catch { Err += "Bild Virtueller Buzzer Normal:                                -------" + Environment.NewLine; }
                try { Err += "Bild Virtueller Buzzer Gedrückt:                              " + Canon.Properties.Settings.Default.buzzerPressedImg + Environment.NewLine; } catch { Err += "Bild Virtueller Buzzer Gedrückt:                            -------" + Environment.NewLine; }
                try { Err += "Vollbild auf Monitor:                                         " + Canon.Properties.Settings.Default.bildschirm + Environment.NewLine + Environment.NewLine; } catch { Err += "Vollbild auf Monitor:                                         -------" + Environment.NewLine; }

                Err += "FESTE GRUNDEINSTELLUNGEN:" + Environment.NewLine;
                try { Err += "Reset Toner, Anzahl Papier auf der Rolle:                     " + Canon.Properties.Settings.Default.resetToner + Environment.NewLine; } catch { Err += "Reset Toner, Anzahl Papier auf der Rolle:                     -------" + Environment.NewLine; }
                try { Err += "Einzelbilder Pfad:                                            " + Canon.Properties.Settings.Default.einzelbilderpfad + Environment.NewLine; } catch { Err += "Einzelbilder Pfad:                                            -------" + Environment.NewLine; }
                try { Err += "Präsentations Pfad:                                           " + Canon.Properties.Settings.Default.presentationipfad + Environment.NewLine; } catch { Err += "Präsentations Pfad:                                           -------" + Environment.NewLine; }
                try { Err += "Speicher Pfad Temporäre Bilder:                               " + Canon.Properties.Settings.Default.speicherpfad + Environment.NewLine; } catch { Err += "Speicher Pfad Temporäre Bilder:                               -------" + Environment.NewLine; }
                try { Err += "Thumbfile Collage:                                            " + Canon.Properties.Settings.Default.thumbfile + Environment.NewLine; } catch { Err += "Thumbfile Collage:                                            -------" + Environment.NewLine; }
                try { Err += "Error Log Pfad:                                               " + Canon.Properties.Settings.Default.errorlogspfad + Environment.NewLine; } catch { Err += "Error Log Pfad:                                               -------" + Environment.NewLine; }
                try { Err += "XAMPP Pfad:                                                   " + Canon.Properties.Settings.Default.apachepath + Environment.NewLine; } catch { Err += "XAMPP Pfad:                                                   -------" + Environment.NewLine; }
                try { Err += "XAMPP images in htdocs:                                       " + Canon.Properties.Settings.Default.xamppImages + Environment.NewLine + Environment.NewLine; } catch { Err += "XAMPP images in htdocs:                                       -------" + Environment.NewLine; }

                Err += "GREENSCREEN:" + Environment.NewLine;
                try { Err += "Farbanpassungs Flag:                                          " + Canon.Properties.Settings.Default.farbanpassungsflag + Environment.NewLine; } catch { Err += "Farbanpassungs Flag:                                          -------" + Environment.NewLine; }
                try { Err += "RGB Farbanpassungs Flag:                                      " + Canon.Properties.Settings.Default.RGBfarbanpassungsflag + Environment.NewLine; } catch { Err += "RGB Farbanpassungs Flag:                                      -------" + Environment.NewLine; }
                try { Err += "Belichtungs Farbanpassungs Flag:                              " + Canon.Properties.Settings.Default.Belichtungfarbanpassungsflag + Environment.NewLine; } catch { Err += "Belichtungs Farbanpassungs Flag:                              -------" + Environment.NewLine; }
                try { Err += "Pyr Down Flag:                                                " + Canon.Properties.Settings.Default.pyrdownflag + Environment.NewLine; } catch { Err += "Pyr Down Flag:                                                -------" + Environment.NewLine; }
                try { Err += "Neuer Hintergrund:                                            " + Canon.Properties.Settings.Default.neuerHintergrund + Environment.NewLine + Environment.NewLine; } catch { Err += "Neuer Hintergrund:                                            -------" + Environment.NewLine; }

                Err += "VERSION: " + Environment.NewLine;
                try { Err += "Version:                                                      " + Canon.Properties.Settings.Default.Version + Environment.NewLine; } catch { Err += "Version:                                                      -------" + Environment.NewLine; }
                try { Err += "Vollversion:                                                  " + Canon.Properties.Settings.Default.Full + Environment.NewLine; } catch { Err += "Vollversion:                                                  -------" + Environment.NewLine; }
                try { Err += "Upgrade Datum:                                                " + Canon.Properties.Settings.Default.UpgradeDate + Environment.NewLine; } catch { Err += "Upgrade Datum:                                                -------" + Environment.NewLine; }
                try { Err += "Deadline:                                                     " + Canon.Properties.Settings.Default.Deadline + Environment.NewLine; } catch { Err += "Deadline:                                                     -------" + Environment.NewLine; }
                // The key itself is never written. The line holds eight asterisks when a key is
                // stored, and nothing after the label when it is null or empty.
                try { Err += "Serial Key:                                                   " + (string.IsNullOrEmpty(Convert.ToString(Canon.Properties.Settings.Default.Key)) ? "" : "********") + Environment.NewLine + Environment.NewLine; } catch { Err += "Serial Key:                                                   -------" + Environment.NewLine; }
                try { Err += "Installations Datum:                                          " + Canon.Properties.Settings.Default.InstallationsDatum + Environment.NewLine + Environment.NewLine; } catch { Err += "Installations Datum:                                          -------" + Environment.NewLine; }
                try { Err += "Assembly Version:                                             " + Canon.Properties.Settings.Default.AssemblyVersion + Environment.NewLine + Environment.NewLine; } catch { Err += "Assembly Version:                                             -------" + Environment.NewLine; }

                Err += "-------------------Klassenvariabeln--------------------------------------" + Environment.NewLine;
                // From here on, the form's own fields are logged. They show the runtime state at
                // the moment of the error, which can differ from the saved settings above.
                try { Err += "Klassenvariable Flag fullscreen =                             " + fullscreen + Environment.NewLine; } catch { Err += "Klassenvariable Flag fullscreen:                              -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag runningflag =                            " + runningflag + Environment.NewLine; } catch { Err += "Klassenvariable Flag runningflag:                             -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag wlanAktiv =                              " + wlanAktiv + Environment.NewLine; } catch { Err += "Klassenvariable Flag wlanAktiv:                               -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag xamppAktiv =                             " + xamppAktiv + Environment.NewLine; } catch { Err += "Klassenvariable Flag xamppAktiv:                              -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag virtualBuzzerFlag =                      " + virtualBuzzerFlag + Environment.NewLine; } catch { Err += "Klassenvariable Flag virtualBuzzerFlag:                       -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag buzzerTaste =                            " + buzzerKey + Environment.NewLine; } catch { Err += "Klassenvariable Flag buzzerTaste:                             -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag backgroundSelected =                     " + backgroundSelected + Environment.NewLine; } catch { Err += "Klassenvariable Flag backgroundSelected:                      -------" + Environment.NewLine; }
                try { Err += "Klassenvariable Flag Wasserzeichen watermark =                " + watermark + Environment.NewLine; } catch { Err += "Klassenvariable Flag Wasserzeichen watermark:                 -------" + Environment.NewLine; }
                try { Err += "Klassenvariable warteZeit =                                   " + warteZeit + Environment.NewLine; } catch { Err += "Klassenvariable warteZeit:                                    -------" + Environment.NewLine; }
                try { Err += "Klassenvariable letztes Bild lastPic =                        " + lastPic + Environment.NewLine; } catch { Err += "Klassenvariable letztes Bild lastPic:                         -------" + Environment.NewLine; }
                // Only the port name is written. Whether the port is open is not part of the
                // report.
                try { Err += "Klassenvariable port =                                        " + port.PortName + Environment.NewLine + Environment.NewLine; } catch { Err += "Klassenvariable port:                                         -------" + Environment.NewLine; }

                Err += "Greenscreen Feature" + Environment.NewLine;
                try { Err += "Klassenvariable gammawert =                                   " + gammawert + Environment.NewLine; } catch { Err += "Klassenvariable gammawert:                                    -------" + Environment.NewLine; }
                try { Err += "Klassenvariable multiplikator =                               " + multiplikator + Environment.NewLine + Environment.NewLine; } catch { Err += "Klassenvariable multiplikator:                                -------" + Environment.NewLine; }

                Err += "Zwischenspeicher alter Kameraeinstellungen" + Environment.NewLine;
                try { Err += "Klassenvariable alte Kameraeinstellung alt_Av =               " + alt_Av + Environment.NewLine; } catch { Err += "Klassenvariable alte Kameraeinstellung alt_Av:                -------" + Environment.NewLine; }
                try { Err += "Klassenvariable alte Kameraeinstellung alt_Tv =               " + alt_Tv + Environment.NewLine; } catch { Err += "Klassenvariable alte Kameraeinstellung alt_Tv:                -------" + Environment.NewLine; }
                try { Err += "Klassenvariable alte Kameraeinstellung alt_ISO =              " + alt_ISO + Environment.NewLine; } catch { Err += "Klassenvariable alte Kameraeinstellung alt_ISO:               -------" + Environment.NewLine; }
                // alt_WB is converted with an explicit ToString. If it is null, that throws and
                // the placeholder is used.
                try { Err += "Klassenvariable alte Kameraeinstellung alt_WB =               " + alt_WB.ToString() + Environment.NewLine + Environment.NewLine; } catch { Err += "Klassenvariable alte Kameraeinstellung alt_WB:                -------" + Environment.NewLine; }

                Err += "GUI Eingaben Registerkarte Veranstaltungen---------------------------------" + Environment.NewLine;
                try { Err += "Anzahl der Fotos auf der Collage textBox4.Text =              " + textBox4.Text + Environment.NewLine; } catch { Err += "Anzahl der Fotos auf der Collage textBox4.Text:               -------" + Environment.NewLine; }
                try { Err += "Anzahl Ausdrucke textBox3.Text =                              " + textBox3.Text + Environment.NewLine; } catch { Err += "Anzahl Ausdrucke textBox3.Text:                               -------" + Environment.NewLine; }
                try { Err += "Restliche Bilder auf der Rolle textBox1.Text =                " + textBox1.Text + Environment.NewLine; } catch { Err += "Restliche Bilder auf der Rolle textBox1.Text:                 -------" + Environment.NewLine; }
                try { Err += "Anzahl Collagen des Event textBox5.Text =                     " + textBox5.Text + Environment.NewLine; } catch { Err += "Anzahl Collagen des Event textBox5.Text:                    -------" + Environment.NewLine; }
                // SelectedItem is null when no buzzer entry is selected. The ToString call then
                // throws and the line shows the placeholder.
                try { Err += "Buzzer verbinden comboBox1.SelectedItem =                     " + comboBox1.SelectedItem.ToString() + Environment.NewLine; } catch { Err += "Buzzer verbinden comboBox1.SelectedItem:                    -------" + Environment.NewLine; }
                try { Err += "GreenscreenSwitch ist Checked GreenscreenSwitch.Checked =     " + GreenscreenSwitch.Checked.ToString() + Environment.NewLine; } catch { Err += "GreenscreenSwitch ist Checked GreenscreenSwitch.Checked:    -------" + Environment.NewLine; }
                try { Err += "Festes Hintergrundbild CustomCheckBox1.Checked =              " + CustomCheckBox1.Checked.ToString() + Environment.NewLine; } catch { Err += "Festes Hintergrundbild CustomCheckBox1.Checked:             -------" + Environment.NewLine; }
                // The camera list count and selection show whether a camera was known to the form
                // when the error happened.
                try { Err += "Anzahl Kameras CameraListBox.Items.Count =                    " + CameraListBox.Items.Count.ToString() + Environment.NewLine; } catch { Err += "Anzahl Kameras CameraListBox.Items.Count:                   -------" + Environment.NewLine; }
                try { Err += "Selektierter Kamera Index CameraListBox.SelectedIndex =       " + CameraListBox.SelectedIndex.ToString() + Environment.NewLine; } catch { Err += "Selektierter Kamera Index CameraListBox.SelectedIndex:      -------" + Environment.NewLine; }
                try { Err += "Selektierter Kamera Index CameraListBox.SelectedIndex =       " + CameraListBox.SelectedIndex.ToString() + Environment.NewLine; } catch { Err += "Selektierter Kamera Index CameraListBox.SelectedIndex:      -------" + Environment.NewLine; }
                try { Err += "Text Start Booth Button btnStartBooth.Text =                  " + btnStartBooth.Text + Environment.NewLine; } catch { Err += "Text Start Booth Button btnStartBooth.Text:                 -------" + Environment.NewLine; }
                try { Err += "Letztes Bild erneut drucken textBox7.Text =                   " + textBox7.Text + Environment.NewLine + Environment.NewLine; } catch { Err += "Letztes Bild erneut drucken textBox7.Text:                  -------" + Environment.NewLine; }
                Err += "Live View Anzeige---------------------------------------------------------" + Environment.NewLine;
                try { Err += "Vollbild der Live View LiveViewPicBox.Dock =                  " + LiveViewPicBox.Dock.ToString() + Environment.NewLine; } catch { Err += "Vollbild der Live View LiveViewPicBox.Dock:                 -------" + Environment.NewLine; }
                try { Err += "Countdown label12.Text =                                      " + label12.Text + Environment.NewLine + Environment.NewLine; } catch { Err += "Countdown label12.Text:                                     -------" + Environment.NewLine; }

                Err += "GUI Eingaben Registerkarte Features----------------------------------------" + Environment.NewLine;
                try { Err += "Keine Farbanpassung  radioButton1.Checked =                  " + radioButton1.Checked.ToString() + Environment.NewLine; } catch { Err += "Keine Farbanpassung  radioButton1.Checked:                 -------" + Environment.NewLine; }
                try { Err += "RGB Farbanpassung    radioButton2.Checked =                  " + radioButton2.Checked.ToString() + Environment.NewLine; } catch { Err += "RGB Farbanpassung    radioButton2.Checked:                 -------" + Environment.NewLine; }
                try { Err += "Belichtungsanpassung radioButton3.Checked =                  " + radioButton3.Checked.ToString() + Environment.NewLine; } catch { Err += "Belichtungsanpassung radioButton3.Checked:                 -------" + Environment.NewLine; }
                try { Err += "Bild komprimieren    checkBox2.Checked =                     " + checkBox2.Checked.ToString() + Environment.NewLine + Environment.NewLine; } catch { Err += "Bild komprimieren    checkBox2.Checked:                    -------" + Environment.NewLine; }
                Err += "Registrierung" + Environment.NewLine;
                try { Err += "Version label25.Text =                                       " + label25.Text + Environment.NewLine; } catch { Err += "Version label25.Text:                                      -------" + Environment.NewLine; }
                try { Err += "Zusatzinfo label26.Text =                                    " + label26.Text + Environment.NewLine + Environment.NewLine; } catch { Err += "Zusatzinfo label26.Text:                                   -------" + Environment.NewLine; }

                Err += "GUI Eingaben Registerkarte Grundeinstellung-------------------------------" + Environment.NewLine;
                // Like comboBox1, these ToString calls fall back to the placeholder when nothing
                // is selected in the combo box.
                try { Err += "Countdownanzeige comboBox2.SelectedItem =                    " + comboBox2.SelectedItem.ToString() + Environment.NewLine; } catch { Err += "Countdownanzeige comboBox2.SelectedItem:                   -------" + Environment.NewLine; }
                try { Err += "Schriftfarbe btnColor.BackColor =                            " + btnColor.BackColor + Environment.NewLine; } catch { Err += "Schriftfarbe btnColor.BackColor:                           -------" + Environment.NewLine; }
                try { Err += "Schriftfarbe btnColor.BackColor =                            " + btnColor.BackColor + Environment.NewLine; } catch { Err += "Schriftfarbe btnColor.BackColor:                           -------" + Environment.NewLine; }
                try { Err += "Vollbildanzeige auf comboBox3.SelectedItem =                 " + comboBox3.SelectedItem.ToString() + Environment.NewLine + Environment.NewLine; } catch { Err += "Vollbildanzeige auf comboBox3.SelectedItem:                -------" + Environment.NewLine; }

                Err += "Collagenvorlage ----------------------------------------------------------" + Environment.NewLine;
                // The collage template settings are read from the saved settings, not from
                // controls, so they show what will be used on the next run.
                try { Err += "PowerPoint Collagen Flag =                                   " + Canon.Properties.Settings.Default.PowerPointCollageFlag + Environment.NewLine; } catch { Err += "PowerPoint Collagen Flag:                                  -------" + Environment.NewLine; }
                try { Err += "Gefundene Bilder (Rechtecke[]) =                             " + Canon.Properties.Settings.Default.rechteck + Environment.NewLine; } catch { Err += "Gefundene Bilder (Rechtecke[]):                            -------" + Environment.NewLine; }
                try { Err += "Winkelangabe der Bilder =                                    " + Canon.Properties.Settings.Default.winkel + Environment.NewLine; } catch { Err += "Winkelangabe der Bilder:                                   -------" + Environment.NewLine; }
                try { Err += "Einfüge Reihenfolge der Bilder =                             " + Canon.Properties.Settings.Default.reihenfolge + Environment.NewLine; } catch { Err += "Einfüge Reihenfolge der Bilder:                            -------" + Environment.NewLine; }
                try { Err += "Veranstaltungscode soll gedruckt werden =                    " + Canon.Properties.Settings.Default.FestivalCodeFlag + Environment.NewLine; } catch { Err += "Veranstaltungscode soll gedruckt werden:                   -------" + Environment.NewLine; }
                try { Err += "FestivalCode =                                               " + Canon.Properties.Settings.Default.FestivalCode + Environment.NewLine; } catch { Err += "FestivalCode:                                              -------" + Environment.NewLine; }
                try { Err += "FestivalCodeColor =                                          " + Canon.Properties.Settings.Default.FestivalCodeColor + Environment.NewLine; } catch { Err += "FestivalCodeColor:                                         -------" + Environment.NewLine; }
                try { Err += "FestivalCodeSize =                                           " + Canon.Properties.Settings.Default.FestivalCodeSize + Environment.NewLine; } catch { Err += "FestivalCodeSize:                                          -------" + Environment.NewLine; }
                try { Err += "FestivalCodePosition =                                       " + Canon.Properties.Settings.Default.FestivalCodePosition + Environment.NewLine; } catch { Err += "FestivalCodePosition:                                      -------" + Environment.NewLine; }
                try
                {
                    // The camera name is taken from the selected list entry. Without a selection
                    // it is reported as no camera selected.
                    if (CameraListBox.SelectedIndex >= 0) Err += Environment.NewLine + Environment.NewLine + "Name selektierte Kamera CameraListBox.Items[0] =              " + CameraListBox.SelectedItem.ToString() + Environment.NewLine;
                    else Err += Environment.NewLine + Environment.NewLine + "Name selektierte Kamera CameraListBox.Items[0] =             Keine Kamera ausgewählt";
                }
                catch { Err += Environment.NewLine + Environment.NewLine + "Name selektierte Kamera CameraListBox.Items[0] =                 -------" + Environment.NewLine; }




                // The date and time parts are joined without zero padding, so for example month 3
                // appears as "3" and 9 seconds as "9". Two errors in the same second get the same
                // name and end up in one file.
                string datum = DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + " " + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second; //string datum für den log erstellen.

                // errorlogspfad is joined to the file name by plain concatenation, so it must end
                // with a directory separator to point into the folder. The second argument true
                // opens the file for appending and creates it when it does not exist.
                var writer = new StreamWriter(errorlogspfad + "Fehler " + datum + ".txt", true); // Daten anhängen
                 // WriteLine adds a line break after the report, which separates two reports
                 // appended to the same file.
                 writer.WriteLine(Err);
                 writer.Close();
                // button13 is enabled only after the write has finished. If writing throws, the
                // outer catch skips this line and the button keeps its previous state.
                button13.Enabled = true;
                writer.Dispose();
            }
            catch { }

        }
    }
}

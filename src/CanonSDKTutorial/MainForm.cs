/*
 * Loads the booth's persisted settings into fields, fills the form's controls from them, and
 * connects a Canon SDK handler whose events drive the live view and the camera list. The handler's
 * session state decides whether the booth can start. button1_Click toggles `runningflag` between
 * start and stop. On start it may open the serial buzzer port, sets where the camera stores
 * pictures, recreates the touch form, switches to full screen and builds a collage editor with the
 * template's masks. On stop it closes the port and full screen, and stops live view. OnKeypress
 * uses `runningflag`, `fullscreen` and the buzzer flags to handle F12 and a configured keyboard
 * buzzer key. Closing the form releases the camera and port, runs a web server stop script and
 * deletes temporary images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Linq;
using System.Security;
using TouchscreenWF;

using Emgu.CV;
using System.IO.Ports;
using Emgu.CV.Structure;
using ChromaKey;
using System.Diagnostics.PerformanceData;
using System.Threading;
using System.Media;
using System.Net.Http.Headers;
using System.Net.Http;
using Siticone.UI.WinForms;
using EDSDKLib;
using CollagenEditor;

namespace CanonSDKTutorial
{
    public partial class MainForm : Form
    {

        

        /// <summary>
        /// Loaded from the cPrinter setting and shown in textBox1; a value above zero turns the
        /// toner status green, zero or less turns it red.
        /// </summary>
        public int countprinter = 0;

        /// <summary>
        /// Loaded from the cEvent setting and shown in textBox5.
        /// </summary>
        public int countevent = 0;

        /// <summary>
        /// Created in the constructor; its CameraSessionOpen state gates starting the booth and
        /// decides what SessionButton does.
        /// </summary>
        private EDSDKLib.SDKHandler CameraHandler;
        /// <summary>
        /// Rebuilt by RefreshCamera in the same order as CameraListBox items, so OpenSession can
        /// index it with the list box's SelectedIndex.
        /// </summary>
        private List<Camera> CamList;
        /// <summary>
        /// Read by OnKeypress to choose between leaving and entering full screen, and by the stop
        /// path of button1_Click.
        /// </summary>
        public bool fullscreen = false;
        /// <summary>
        /// The default of 1 is replaced by the anzahlAusdrucke setting in the constructor.
        /// </summary>
        private int anzahldruck = 1;
        /// <summary>
        /// Replaced by the anzBilder setting; when a serial buzzer is used, its decimal text is
        /// written to the port at every start, so 3 is sent as "3".
        /// </summary>
        private int anzahlBilder = 3;
        private int warteZeit = 5;
        private TouchForm touchscreen;
        private String tempBilderPfad;
        /// <summary>
        /// Set to the working directory plus "/", so mask names are appended directly, for example
        /// "&lt;dir&gt;/mask0.png".
        /// </summary>
        private String vorlagepfad;
        private String vorlage;
        private String thumbfile;
        /// <summary>
        /// If the saved file does not exist, the constructor replaces it with initBackground.jpeg
        /// in the working directory's background folder and saves that.
        /// </summary>
        private String neuerHintergrund;
        private String wallpaper;
        private String berechnung;
        private String presentationPfad;
        private string errorlogspfad;
        private string einzelbilderpfad;
        public bool countdownImg;
        private string countdownpfad;
        /// <summary>
        /// Applied to btnColor's background and label12's text, and passed to every new TouchForm.
        /// </summary>
        private Color countdownColor;
        /// <summary>
        /// Null when the configured picture could not be loaded.
        /// </summary>
        private Image imgBerechnung;
        /// <summary>
        /// Shown behind the live view and restored into it when the booth stops; null when the
        /// wallpaper could not be loaded.
        /// </summary>
        private Image imgWallpaper;
        private string lastPic = "";
        /// <summary>
        /// True from a successful start click until the next click stops the booth; F12 re-entry
        /// and the keyboard buzzer only act while it is true.
        /// </summary>
        public bool runningflag = false;


        /// <summary>
        /// Countdown picture paths, normalised so an unset setting becomes "".
        /// </summary>
        private string countdownImg1;
        private string countdownImg2;
        private string countdownImg3;
        private string countdownImg4;
        private string countdownImg5;
        private string buzzerNormalImg;
        private string buzzerPressedImg;


        /// <summary>
        /// On form closing, every listed file that exists is deleted except entries equal to the
        /// last one, which are kept.
        /// </summary>
        private List<string> tempThumbfiles = new List<string>();
        /// <summary>
        /// Saved monitor index; 0 or an index not below the current screen count makes the
        /// constructor select the first list entry.
        /// </summary>
        private int bildschirm;
        /// <summary>
        /// Every file directly in this folder is deleted when the form closes.
        /// </summary>
        public string xamppImagePath;
        /// <summary>
        /// "apache_stop.bat" is appended without a separator, so the value must end in one.
        /// </summary>
        public string apachepath;
        public bool wlanAktiv = false;
        public bool xamppAktiv = false;
        /// <summary>
        /// Used only while GreenscreenSwitch is checked, to key each live view frame.
        /// </summary>
        private AbstractChromaKey chroma;
        /// <summary>
        /// When true no serial port is opened at start; the constructor and every error path while
        /// opening the buzzer set it back to true.
        /// </summary>
        private bool virtualBuzzerFlag = true;
        /// <summary>
        /// Together with `runningflag`, enables the keyboard buzzer in OnKeypress; when true it
        /// also keeps the start path from opening the serial port.
        /// </summary>
        private bool externBuzzerflag = false;
        /// <summary>
        /// These flags select the colour correction control: RGB checks radioButton2, else
        /// Belichtung checks radioButton3, else radioButton1; pyrdownflag sets checkBox2.
        /// </summary>
        private bool farbanpassungsflag;
        private bool RGBfarbanpassungsflag;
        private bool Belichtungfarbanpassungsflag;
        private bool pyrdownflag;

        private DateTime pwMerker = DateTime.Now;

        /// <summary>
        /// Created anew on each start unless `powerPointCollagenFlag` is set.
        /// </summary>
        private frmCollagenEditor collEditor;
        /// <summary>
        /// Built from the template settings in the constructor; its mask list is filled on each
        /// start.
        /// </summary>
        private VorlageDaten vorlageParameter;

        /// <summary>
        /// Status icons: grey for not yet known, green for ready, red for a failure. They load from
        /// paths relative to the working directory when the form is constructed, before the
        /// constructor body and its try block run.
        /// </summary>
        public Bitmap hakengrau = new Bitmap("Icons/HakenGrau.ico");
        public Bitmap hakengruen = new Bitmap("Icons/Haken.ico");
        public Bitmap hakenrot = new Bitmap("Icons/X.ico");

        /// <summary>
        /// When true, starting the booth skips mask loading and the collage editor.
        /// </summary>
        private bool powerPointCollagenFlag = false;
        public bool watermark = true;

        private string alt_Av = "";
        private string alt_Tv = "";
        private string alt_ISO = "";
        private uint alt_WB = 1;
        /// <summary>
        /// Reset to false whenever the booth stops.
        /// </summary>
        private bool backgroundSelected = false;
        /// <summary>
        /// Compared with KeyCode.ToString(), such as "F5"; when it is "", comboBox1 gets no key
        /// entry.
        /// </summary>
        private string buzzerKey = "";
        /// <summary>
        /// A keyboard buzzer press starts BuzzerPressed only while this is false.
        /// </summary>
        private bool BuzzerPressedFlag = false;

        /// <summary>
        /// COM1 is only the initial name; the selected comboBox1 entry replaces it before the port
        /// is opened.
        /// </summary>
        private SerialPort port = new SerialPort("COM1");

        private IContainer components = null;

        private ListBox CameraListBox;
        private GroupBox InitGroupBox;
        private GroupBox SettingsGroupBox;
        private FolderBrowserDialog SaveFolderBrowser;
        private Label label7;
        private TextBox textBox3;
        private Button button3;
        private Label label11;
        private TextBox textBox4;
        private GroupBox Einstellungen;
        private Label label13;
        private ComboBox comboBox1;
        private Button button5;
        private Button button4;
        private TextBox textBox5;
        private TextBox textBox1;
        private Label label15;
        private Label label14;
        public Label label12;
        private ToolTip toolTip1;
        public Label label8;
        private ImageList imageList1;
        private GroupBox groupBox2;
        private TextBox textBox7;
        private Button button6;
        private PictureBox pictureBox1;
        private Button button7;
        private Button button8;
        private Button btnModeNacht;
        private Button btnModeWolkig;
        private Button btnModeTag;
        private PictureBox pictureBox2;
        private ImageList imageList2;
        private Button button10;
        private PictureBox pictureBox3;
        private PictureBox pbStatusKamera;
        private PictureBox pbStatusBuzzer;
        private PictureBox pbStatusToner;
        private PictureBox pbStatusAnzahlBilder;
        private PictureBox pbStatusCollage;
        private Button btnModeRueck;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GroupBox groupBox4;
        private PictureBox pbStartbildschirm;
        private GroupBox groupBox6;
        private Button button2;
        private Label label5;
        private Label label3;
        private GroupBox groupBox5;
        private PictureBox pbBerechnetBildschirm;
        private ColorDialog colorDialog1;
        private FontDialog fontDialog1;
        private Button btnColor;
        private Label label17;
        private ComboBox comboBox2;
        private PictureBox pbCountdown4;
        private PictureBox pbCountdown5;
        private PictureBox pbCountdown2;
        private PictureBox pbCountdown3;
        private PictureBox pbCountdown1;
        private Label label16;
        private Label label9;
        private Label label6;
        private Label label4;
        private Label label2;
        private PictureBox pbStatusXAMPP;
        private Label label1;
        private Button button11;
        private PictureBox pbStatusFTP;
        private Button button12;
        /// <summary>
        /// label12 and pictureBox2 are moved onto this picture box in the constructor so they draw
        /// over the live view.
        /// </summary>
        public PictureBox LiveViewPicBox;
        private GroupBox groupBox10;
        private TabPage tabPage3;
        private GroupBox groupBox9;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private CheckBox checkBox2;
        private GroupBox groupBox7;
        private PictureBox pbStatusDelete;
        private PictureBox pbStatusCopy;
        private Label label19;
        private Label label18;
        private Button btnUSBcopy;
        private Button btnDelete;
        private ComboBox comboBox3;
        private Label label21;
        private GroupBox groupBox11;
        private PictureBox pbBuzzerPressedAuswahl;
        private PictureBox pbBuzzerNormalAuswahl;
        private Label label24;
        private Label label23;
        private GroupBox groupBox12;
        public GroupBox groupBox8;
        public SiticoneWinToggleSwith GreenscreenSwitch;
        public Label label20;
        public SiticoneCustomCheckBox CustomCheckBox1;
        public Label label22;
        public Label label26;
        public Label label25;
        public PictureBox pbStatusVersion;
        public Button btnRegistrieren;
        private Button button9;
        private Button button13;
        private PictureBox pbStatusErrorLog;
        private Label label28;
        public Button SessionButton;
        public Button btnStartBooth;
        private Button btn_ErrorLog;

        /// <summary>
        /// Builds the form and applies saved settings to fields and controls. Any exception aborts
        /// the rest of the setup and is logged with a screenshot and a detail box.
        /// </summary>
        public MainForm()
        {

            try
            {

                // Upgrade runs only while UpdateSettings is set; clearing and saving the flag
                // makes it run once.
                if (Canon.Properties.Settings.Default.UpdateSettings)
                {
                    Canon.Properties.Settings.Default.Upgrade();
                    Canon.Properties.Settings.Default.UpdateSettings = false;
                    Canon.Properties.Settings.Default.Save();
                }


                // Must come before every control access below.
                InitializeComponent();

                countprinter = Canon.Properties.Settings.Default.cPrinter;
                countevent = Canon.Properties.Settings.Default.cEvent;

                tempBilderPfad = Canon.Properties.Settings.Default.speicherpfad;
                // Each string setting is normalised so a null value becomes "" before it is used
                // as a path or compared.
                if (string.IsNullOrEmpty(tempBilderPfad)) tempBilderPfad = "";
                // Templates and masks are resolved against the process's working directory, not
                // the executable's folder. The path ends in a separator because file names are
                // appended directly.
                vorlagepfad = Environment.CurrentDirectory + "/";

                vorlage = Canon.Properties.Settings.Default.vorlage;
                if (string.IsNullOrEmpty(vorlage)) vorlage = "";
                thumbfile = Canon.Properties.Settings.Default.thumbfile;
                if (string.IsNullOrEmpty(thumbfile)) thumbfile = "";
                neuerHintergrund = Canon.Properties.Settings.Default.neuerHintergrund;
                if (string.IsNullOrEmpty(neuerHintergrund)) neuerHintergrund = "";
                wallpaper = Canon.Properties.Settings.Default.wallpaper;
                if (string.IsNullOrEmpty(wallpaper)) wallpaper = "";
                berechnung = Canon.Properties.Settings.Default.berechnung;
                if (string.IsNullOrEmpty(berechnung)) berechnung = "";
                presentationPfad = Canon.Properties.Settings.Default.presentationipfad;
                if (string.IsNullOrEmpty(presentationPfad)) presentationPfad = "";
                errorlogspfad = Canon.Properties.Settings.Default.errorlogspfad;
                if (string.IsNullOrEmpty(errorlogspfad)) errorlogspfad = "";
                einzelbilderpfad = Canon.Properties.Settings.Default.einzelbilderpfad;
                if (string.IsNullOrEmpty(einzelbilderpfad)) einzelbilderpfad = "";
                countdownImg = Canon.Properties.Settings.Default.countdownImg;
                countdownpfad = Canon.Properties.Settings.Default.countdownpfad;
                if (string.IsNullOrEmpty(countdownpfad)) countdownpfad = "";
                countdownColor = Canon.Properties.Settings.Default.countdownColor;


                anzahldruck = Canon.Properties.Settings.Default.anzahlAusdrucke;

                anzahlBilder = Canon.Properties.Settings.Default.anzBilder;

                xamppImagePath = Canon.Properties.Settings.Default.xamppImages;
                if (string.IsNullOrEmpty(xamppImagePath)) xamppImagePath = "";
                apachepath = Canon.Properties.Settings.Default.apachepath;

                if (string.IsNullOrEmpty(apachepath)) apachepath = "";

                farbanpassungsflag = Canon.Properties.Settings.Default.farbanpassungsflag;

                RGBfarbanpassungsflag = Canon.Properties.Settings.Default.RGBfarbanpassungsflag;

                Belichtungfarbanpassungsflag = Canon.Properties.Settings.Default.Belichtungfarbanpassungsflag;

                pyrdownflag = Canon.Properties.Settings.Default.pyrdownflag;

                countdownImg1 = Canon.Properties.Settings.Default.countdownImg1;
                if (String.IsNullOrEmpty(countdownImg1)) countdownImg1 = "";
                countdownImg2 = Canon.Properties.Settings.Default.countdownImg2;
                if (String.IsNullOrEmpty(countdownImg2)) countdownImg2 = "";
                countdownImg3 = Canon.Properties.Settings.Default.countdownImg3;
                if (String.IsNullOrEmpty(countdownImg3)) countdownImg3 = "";
                countdownImg4 = Canon.Properties.Settings.Default.countdownImg4;
                if (String.IsNullOrEmpty(countdownImg4)) countdownImg4 = "";
                countdownImg5 = Canon.Properties.Settings.Default.countdownImg5;
                if (String.IsNullOrEmpty(countdownImg5)) countdownImg5 = "";

                buzzerNormalImg = Canon.Properties.Settings.Default.buzzerNormalImg;
                if (String.IsNullOrEmpty(buzzerNormalImg)) buzzerNormalImg = "";
                buzzerPressedImg = Canon.Properties.Settings.Default.buzzerPressedImg;
                if (String.IsNullOrEmpty(buzzerPressedImg)) buzzerPressedImg = "";
                bildschirm = Canon.Properties.Settings.Default.bildschirm;

                buzzerKey = Canon.Properties.Settings.Default.buzzerTaste;

                // Holds the template's rectangles, angles, order and festival code options; mask
                // images are added later, at start.
                vorlageParameter = new VorlageDaten(
                    Canon.Properties.Settings.Default.rechteck,
                    Canon.Properties.Settings.Default.winkel,
                    Canon.Properties.Settings.Default.reihenfolge,
                    Canon.Properties.Settings.Default.FestivalCodeFlag,
                    Canon.Properties.Settings.Default.FestivalCode,
                    Canon.Properties.Settings.Default.FestivalCodeColor,
                    Canon.Properties.Settings.Default.FestivalCodeSize,
                    Canon.Properties.Settings.Default.FestivalCodePosition);

                powerPointCollagenFlag = Canon.Properties.Settings.Default.PowerPointCollageFlag;

                // Init the SDK

                CameraHandler = new SDKHandler();


                // A newly attached camera triggers RefreshCamera, so the list box updates without
                // user action.
                CameraHandler.CameraAdded += new SDKHandler.CameraAddedHandler(SDK_CameraAdded);


                // Every live view frame from the SDK arrives in SDK_LiveViewUpdated.
                CameraHandler.LiveViewUpdated += SDK_LiveViewUpdated;


                // When the camera shuts down, the session is closed, the status goes red and the
                // list is rebuilt.
                CameraHandler.CameraHasShutdown += CameraHandler_CameraHasShutdown;


                // Runs after the handlers are attached, so the initial list and later additions go
                // through the same path.
                RefreshCamera();
                textBox3.Text = anzahldruck.ToString();
                textBox4.Text = anzahlBilder.ToString();

                Registrierung reg = new Registrierung(this);
                reg.checkLicenseOnLoad();

                // comboBox2 index 0 stands for text countdown and 1 for picture countdown.
                if (countdownImg == false)
                {
                    comboBox2.SelectedIndex = 0;
                }
                else
                {
                    comboBox2.SelectedIndex = 1;
                }

                try
                {
                    // Image.FromFile throws for an unset or unreadable path; the catch leaves the
                    // field null and only informs the user.
                    imgBerechnung = Image.FromFile(berechnung);
                    pbBerechnetBildschirm.Image = imgBerechnung;
                }
                catch
                {
                    imgBerechnung = null;

                    MessageBox.Show("Es wurde kein \"Wird Berechnet...\" Bildschirm ausgewählt!", "Wird Berechnet Bildschirm fehlt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                try
                {
                    // The same wallpaper image is shown as the live view background and in the
                    // start screen preview.
                    imgWallpaper = Image.FromFile(wallpaper);
                    LiveViewPicBox.BackgroundImage = imgWallpaper;
                    pbStartbildschirm.Image = imgWallpaper;
                }
                catch
                {
                    imgWallpaper = null;


                    MessageBox.Show("Es wurde kein \"Startbildschirm\" ausgewählt!", "Startbildschirm fehlt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Converts label12's form-relative position to screen coordinates and then to
                // LiveViewPicBox client coordinates, so it keeps its visual place after
                // reparenting. With the label at (500,100) and the picture box's client origin at
                // (200,50) in the form, the new location is (300,50).
                Point labelToForm = this.PointToScreen(label12.Location);
                labelToForm = LiveViewPicBox.PointToClient(labelToForm);
                label12.Parent = LiveViewPicBox;
                label12.Location = labelToForm;
                // Transparency is relative to the parent, so the label now shows the picture box
                // beneath it instead of the form.
                label12.BackColor = Color.Transparent;
                // label21 is reparented without converting, so its old coordinates now count from
                // the picture box's corner.
                label21.Parent = LiveViewPicBox;
                label21.BackColor = Color.Transparent;

                // Same conversion as for label12, so pictureBox2 stays in place over the live
                // view.
                Point labelToForm1 = this.PointToScreen(pictureBox2.Location);
                labelToForm1 = LiveViewPicBox.PointToClient(labelToForm1);
                pictureBox2.Parent = LiveViewPicBox;
                pictureBox2.Location = labelToForm1;
                pictureBox2.BackColor = Color.Transparent;
                // Mono legt das Fenster eines versteckten Controls erst beim ersten Invoke an, auf dem
                // aufrufenden Thread; der Countdown ruft Invoke aus dem Fotolauf, darum hier anlegen.
                IntPtr fenster = label12.Handle;
                fenster = pictureBox2.Handle;

                this.KeyDown += OnKeypress;

                // Every status icon starts grey and the buzzer falls back to virtual until a
                // selection below changes it.
                pbStatusCollage.Image = hakengrau;
                pbStatusAnzahlBilder.Image = hakengrau;
                pbStatusToner.Image = hakengrau;
                pbStatusBuzzer.Image = hakengrau;
                virtualBuzzerFlag = true;
                externBuzzerflag = false;
                pbStatusKamera.Image = hakengrau;
                pbStatusXAMPP.Image = hakengrau;
                pbStatusCopy.Image = hakengrau;
                pbStatusDelete.Image = hakengrau;
                pbStatusFTP.Image = hakengrau;
                pbStatusErrorLog.Image = hakengrau;


                try
                {
                    // Missing buzzer pictures leave the preview empty and only show an information
                    // box.
                    pbBuzzerNormalAuswahl.Image = Image.FromFile(buzzerNormalImg);
                }
                catch
                {
                    pbBuzzerNormalAuswahl.Image = null;

                    MessageBox.Show("Es wurde kein Bild für den \"virtuellen Buzzer\" ausgewählt!", "Bild virtueller Buzzer fehlt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                try
                {
                    pbBuzzerPressedAuswahl.Image = Image.FromFile(buzzerPressedImg);
                }
                catch
                {
                    pbBuzzerPressedAuswahl.Image = null;

                    MessageBox.Show("Es wurde kein Bild für den \"Gedrückten virtueller Buzzer\" ausgewählt!", "Bild gedrückter virtueller Buzzer fehlt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                updateCountdownImages();

                // Builds the buzzer source list: "Screen" at 0, "Tastatur" at 1, the saved key as
                // "[key]" at 2 if set, then every serial port name. With key F5 and port COM3 the
                // list is Screen, Tastatur, [F5], COM3 and index 2 is chosen. With no key and
                // ports COM3 and COM4, index 3 (COM4) is chosen. With no key and no ports, index 0
                // is chosen.
                try
                {
                    comboBox1.Items.Add("Screen");
                    comboBox1.Items.Add("Tastatur");
                    if (buzzerKey != "")
                    {
                        comboBox1.Items.Add("[" + buzzerKey + "]");
                    }
                    comboBox1.Items.AddRange(SerialPort.GetPortNames());
                    if (comboBox1.Items.Count > 2)
                    {
                        if (buzzerKey != "")
                        {
                            comboBox1.SelectedIndex = 2;
                        } else
                        {
                            comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
                        } 
                    }
                    else
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }
                catch
                {
                    // Any error here marks the buzzer red and keeps the virtual buzzer.
                    pbStatusBuzzer.Image = hakenrot;
                    virtualBuzzerFlag = true;
                }

                // File.Exists returns false for "" as well as for a missing file, so either case
                // falls back to the default background and persists it.
                if (!File.Exists(neuerHintergrund))
                {
                    neuerHintergrund = Environment.CurrentDirectory + "/Greenscreen Hintergründe/initBackground.jpeg";
                    Canon.Properties.Settings.Default.neuerHintergrund = neuerHintergrund;
                    Canon.Properties.Settings.Default.Save();
                }

                // The touch form captures the greenscreen state, buzzer mode, background folder,
                // countdown colour and wallpaper setting at creation; the start path recreates it
                // so it sees the values current at that moment.
                touchscreen = new TouchForm(this, GreenscreenSwitch.Checked, virtualBuzzerFlag, Environment.CurrentDirectory + "/Greenscreen Hintergründe/", countdownColor, Canon.Properties.Settings.Default.wallpaper);

                if (RGBfarbanpassungsflag == true)
                {
                    radioButton2.Checked = true;
                }
                else
                {
                    if (Belichtungfarbanpassungsflag == true)
                    {
                        radioButton3.Checked = true;
                    }
                    else
                    {
                        radioButton1.Checked = true;
                    }
                }

                if (pyrdownflag == true)
                {
                    checkBox2.Checked = true;
                }

                else
                {
                    checkBox2.Checked = false;
                }


                textBox1.Text = countprinter.ToString();
                textBox5.Text = countevent.ToString();




                btnColor.BackColor = countdownColor;
                label12.ForeColor = countdownColor;

                // Stores the current working-directory template path back into the settings on
                // every launch.
                Canon.Properties.Settings.Default.vorlagepfad = vorlagepfad;
                Canon.Properties.Settings.Default.Save();


                // The toner status depends only on the stored printer counter.
                if (countprinter > 0)
                {
                    pbStatusToner.Image = hakengruen;
                }
                else
                {
                    pbStatusToner.Image = hakenrot;
                }

                letztesBildAnzeigen();
                try
                {
                    comboBox3.Items.Clear();
                    // Labels are 1-based; the primary screen is labelled "Hauptmonitor" and the
                    // others "Monitor".
                    for (int i = 1; i <= Screen.AllScreens.Length; i++)
                    {

                        if (Screen.AllScreens[i - 1].Primary)
                        {

                            comboBox3.Items.Add("Hauptmonitor " + i);

                        }
                        else
                        {
                            comboBox3.Items.Add("Monitor " + i);
                        }

                    }
                    // Keeps the saved index only when it lies between 1 and the screen count minus
                    // one. With two screens, a saved 2 falls back to 0 and a saved 1 is kept.
                    if (bildschirm >= Screen.AllScreens.Length || bildschirm == 0)
                    {

                        comboBox3.SelectedIndex = 0;

                    }
                    else
                    {

                        comboBox3.SelectedIndex = bildschirm;
                    }
                }
                catch
                {
                    // Any failure in the monitor list selects the first entry and asks the user to
                    // check the full-screen monitor setting.
                    comboBox3.SelectedIndex = 0;

                    MessageBox.Show("Irgendwas stimmt mit der Auswahl des Monitors auf dem das Vollbild angezeigt werden soll nicht. \r Schau nach in den Grundeinstellungen bei \"Vollbildanzeige auf Monitor\".", "Falscher Monitor für die Vollbildanzeige ausgewählt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception exception) { PrintScreen(); ErrorLog(exception); MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace); };

        }



        #region Eventhandler
        // SDK Events

        private void SDK_LiveViewUpdated(Stream stream)
        {
            // Decodes each SDK frame into an Image. While live view is on, the frame is mirrored
            // horizontally, keyed if greenscreen is enabled, and shown; otherwise the picture is
            // cleared. InvalidOperationException is dropped silently, and other errors are only
            // logged, so frame problems never open a dialog.
            try
            {
                Image img = Image.FromStream(stream);
                LiveViewPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
                if (CameraHandler.IsLiveViewOn)
                {
                    img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    if (GreenscreenSwitch.Checked)
                    {
                        img = chroma.LiveViewKeying(img);
                    }
                    LiveViewPicBox.Image = img;
                }
                else
                {
                    LiveViewPicBox.Image = null;
                }
            }
            catch (InvalidOperationException) { }
            catch (Exception ex) { ErrorLog(ex); }
        }
        private void SDK_CameraAdded()
        {
            RefreshCamera();
        }


        // GUI Events

        private void CameraHandler_CameraHasShutdown(object sender, EventArgs e)
        {
            // CloseSession already shows red; the second assignment keeps it red even if closing
            // failed.
            CloseSession();
            pbStatusKamera.Image = hakenrot;
            RefreshCamera();

        }

        private void SessionButton_Click(object sender, EventArgs e)
        {
            // A single button both connects and disconnects; after disconnecting, the camera list
            // is rebuilt.
            if (CameraHandler.CameraSessionOpen)
            {
                CloseSession();
                RefreshCamera();

            }
            else OpenSession();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            RefreshCamera();
        }

        /// <summary>
        /// Shutdown order: stop live view, dispose the handler, close the session if still open,
        /// close the port, then start the hidden web server stop script. An exception inside this
        /// block silently skips its remaining steps, but the file cleanup below still runs.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (CameraHandler.IsLiveViewOn)
                {
                    CameraHandler.StopLiveView(true);
                }
                CameraHandler.Dispose();
                if (CameraHandler.CameraSessionOpen)
                {
                    CloseSession();
                }
                if (port.IsOpen)
                {
                    port.Close();
                }

                // XAMPP Webserver schließen

                Process apache = new Process();
                apache.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                apache.StartInfo.FileName = apachepath + "apache_stop.bat";
                apache.Start();
                pbStatusXAMPP.Image = hakengrau;

                label1.Text = "Webserver beendet";


            }
            catch (InvalidOperationException) { }
            catch (Exception) { }

            // Deletes each existing temporary thumbnail except entries equal to the last one in
            // the list; delete failures are ignored.
            foreach (string file in tempThumbfiles)
            {
                if (File.Exists(file))
                {
                    if (file != tempThumbfiles.Last())
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch { };
                    }

                }
            }

            try
            {

                // Deletes only files directly in the folder, not subfolders; if the path is "" or
                // missing, the exception is swallowed.
                string[] olddata = Directory.GetFiles(xamppImagePath);

                foreach (var oldfiledata in olddata)
                {
                    File.Delete(oldfiledata);


                }

            }
            catch { }
        }

        /// <summary>
        /// Closes the SDK session, disables settings and start, and sets the button text back to
        /// "Verbinden" so its next click opens a session.
        /// </summary>
        private void CloseSession()
        {
            try
            {
                CameraHandler.CloseSession();
                SettingsGroupBox.Enabled = false;
                btnStartBooth.Enabled = false;
                SessionButton.Text = "Verbinden";

                pbStatusKamera.Image = hakenrot;
            }
            catch (Exception exception) { PrintScreen(); ErrorLog(exception); MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace); };

        }

        /// <summary>
        /// Closes an open session first because the list is rebuilt from scratch, then selects the
        /// first camera when any is found.
        /// </summary>
        private void RefreshCamera()
        {
            try
            {
                if (CameraHandler.CameraSessionOpen)
                {
                    CloseSession();
                }
                CameraListBox.Items.Clear();
                CamList = CameraHandler.GetCameraList();
                foreach (Camera cam in CamList)
                    CameraListBox.Items.Add(cam.Info.szDeviceDescription);
                if (CamList.Count > 0)
                    CameraListBox.SelectedIndex = 0;

            }
            catch (Exception exception) { PrintScreen(); ErrorLog(exception); MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace); };
        }

        /// <summary>
        /// Opens a session only when a camera is selected; the list box index maps directly into
        /// CamList because RefreshCamera fills both in the same order.
        /// </summary>
        private void OpenSession()
        {
            try
            {

                if (CameraListBox.SelectedIndex >= 0)
                {
                    CameraHandler.OpenSession(CamList[CameraListBox.SelectedIndex]);
                    SessionButton.Text = "Trennen";
                    string cam = CameraHandler.MainCamera.Info.szDeviceDescription;
                    SettingsGroupBox.Enabled = true;
                    btnStartBooth.Enabled = true;
                    pbStatusKamera.Image = hakengruen;
                }

            }
            catch (Exception exception)
            {
                PrintScreen();
                ErrorLog(exception);
                MessageBox.Show("Es besteht keine Verbindung zur Kamera!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace);
                pbStatusKamera.Image = hakenrot;
            };
        }

        private int gammawert = 20;
        private float multiplikator = 1.0f;


        /// <summary>
        /// Start/stop toggle keyed on `runningflag`. Starting needs an open camera session; without
        /// one only a warning is shown. The collage setup after that check runs in both cases.
        /// </summary>
        private void button1_Click(Object sender, EventArgs e)
        {

            if (!runningflag)
            {

                if (CameraHandler.CameraSessionOpen)
                {
                    try
                    {
                        // Check if serial port has been opened alrdy -externe Buzzer
                        if ((!virtualBuzzerFlag) && (!externBuzzerflag))
                        {
                            // The port is configured and opened once and reused on later starts,
                            // at 9600 baud, 8 data bits, no parity, one stop bit and no handshake.
                            if (!port.IsOpen)
                            {
                                port.PortName = comboBox1.SelectedItem.ToString();
                                port.BaudRate = 9600;
                                port.Parity = Parity.None;
                                port.DataBits = 8;
                                port.StopBits = StopBits.One;
                                port.Handshake = Handshake.None;
                                port.Open();
                                // Unsubscribed first, so a reopened port calls the handler once.
                                port.PinChanged -= new SerialPinChangedEventHandler(port_PinChanged);
                                port.PinChanged += new SerialPinChangedEventHandler(port_PinChanged);
                                // RTS and DTR are raised only after the pin handler is attached.
                                port.RtsEnable = true;
                                port.DtrEnable = true;

                            }
                            port.Write("" + anzahlBilder);

                        }
                        // EdsSaveTo.Both makes the camera store each shot on its card as well as
                        // send it to the host.
                        CameraHandler.SetSetting(PropertyID.SaveTo, (uint)EDSDK.EdsSaveTo.Both);
                        CameraHandler.SetCapacity();
                        // Startet den Touchscreen
                        touchscreen.Close();
                        // The previous touch form is closed before a fresh one is built with the
                        // current settings.
                        touchscreen = new TouchForm(this, GreenscreenSwitch.Checked, virtualBuzzerFlag, Environment.CurrentDirectory + "/Greenscreen Hintergründe/", countdownColor, Canon.Properties.Settings.Default.wallpaper);

                        btnStartBooth.Text = "Stop Booth";
                        // Set only after every earlier step succeeded; an exception leaves the
                        // booth stopped and falls back to the virtual buzzer.
                        runningflag = true;
                        fullscreenMode(true);




                    }
                    catch (Exception exception) { PrintScreen(); ErrorLog(exception); MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace); pbStatusBuzzer.Image = hakenrot; virtualBuzzerFlag = true; };


                    
                }
                else
                {

                    MessageBox.Show("Es besteht keine Verbindung zur Kamera!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!powerPointCollagenFlag)
                {
                    try
                    {
                        // Loads mask0.png up to maskN-1.png, where N is the rectangle count,
                        // skipping missing files. The list can therefore be shorter and shifted:
                        // with three rectangles and mask1 missing, it holds mask0 and mask2 at
                        // positions 0 and 1.
                        List<Image<Gray, byte>> imgMaskList = new List<Image<Gray, byte>>();
                        // Lade die Masken der Vorlage
                        for (int b = 0; b < vorlageParameter.rechteck.Length; b++)
                        {
                            if (File.Exists(vorlagepfad + "mask" + b + ".png"))
                            {
                                imgMaskList.Add(new Image<Gray, byte>(vorlagepfad + "mask" + b + ".png"));
                            }
                        }

                        vorlageParameter.imgMaskList = imgMaskList;

                        // The editor receives the form, the template data with masks, and the
                        // template name.
                        collEditor = new frmCollagenEditor(this, vorlageParameter, vorlage, true);
                    }
                    catch (Exception exception) { PrintScreen(); ErrorLog(exception); MessageBox.Show(exception.Message + "\r\n" + exception.TargetSite + "\r\n" + exception.Source + "\r\n" + exception.InnerException + "\r\n" + exception.StackTrace); };

                }
            }
            else
            {
                // Cleared first, so the keyboard buzzer and F12 re-entry stop acting at once.
                runningflag = false;
                if (!virtualBuzzerFlag)
                {
                    port.Close();
                }

                if (fullscreen)
                {
                    fullscreenMode(false);
                }
                // Live view is stopped on a pool thread and not awaited, so the UI returns
                // immediately.
                Task LiveviewS = Task.Run(() =>
                {
                    CameraHandler.StopLiveView(true);

                });
                // Called from the click handler on the UI thread, so this Invoke runs
                // synchronously and puts the wallpaper back.
                LiveViewPicBox.Invoke(new MethodInvoker(delegate
                {
                    LiveViewPicBox.Image = imgWallpaper;
                }));
                backgroundSelected = false;
                btnStartBooth.Text = "Start Booth";
            }
        }

        #endregion

        // Buttons 



        private void OnKeypress(object sender, KeyEventArgs e)
        {
            // F12 leaves full screen when it is active, and otherwise re-enters it only while the
            // booth is running.
            if (e.KeyCode == Keys.F12 && fullscreen)
            {
                fullscreenMode(false);
            }
            else
            {
                if (e.KeyCode == Keys.F12 && runningflag)
                {
                    fullscreenMode(true);

                }
            }

            // The pressed key's name must equal the saved buzzer key exactly, such as "F5".
            if (e.KeyCode.ToString() == buzzerKey)
            {
                Debug.Print(e.KeyCode.ToString());
                if (runningflag && externBuzzerflag)
                {
                    if (!BuzzerPressedFlag)
                    {
                        // BuzzerPressed runs on a pool thread so the key handler does not wait for
                        // it.
                        var buzzerTask = Task.Run(async () =>
                        {
                            await BuzzerPressed();
                        });


                        // Blocks the UI thread for 400 ms after launching the task, so further key
                        // events are handled only after that pause.
                        Thread.Sleep(400);
                    }
                }
            }

        }



    }
}

/*
 * Runs the photo booth flow on the main form: moving the window and a second touchscreen form
 * between fullscreen and a normal window, choosing a collage template, and running a capture
 * session when the serial port's CTS line is asserted. A session goes from port_PinChanged to
 * BuzzerPressed, which counts down, takes the photos and post-processes them. It then builds the
 * result either through PowerPoint in ShowPresentation or through the collage editor, and ends by
 * returning to fullscreenMode(true). powerPointCollagenFlag, set by button3_Click, picks between
 * the two result paths. runningflag and the pbStatusKamera image gate every shot, and
 * countprinter/countevent are kept in application settings. Sessions run off the UI thread, so
 * control changes go through Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using Emgu.CV;
using Emgu.CV.Structure;
using Newtonsoft.Json;
using System.Net.Http;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Canon;
using System.Threading.Tasks;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Diagnostics;

namespace CanonSDKTutorial
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// With true, makes the form a borderless window over the screen at index bildschirm when
        /// more than one screen exists, or over the primary screen otherwise, sets fullscreen, and
        /// then decides whether to show the maximized picture layers or the touchscreen form. With
        /// false, hides the touchscreen form, sends the form back, clears fullscreen and restores
        /// the normal window through LVpicBoxMinimize.
        /// </summary>
        public void fullscreenMode(bool fullscreenFlag)
        {

            try
            {
                if (fullscreenFlag)
                {

                    Screen secondary = null;
                    // An upper bound above 0 means at least two screens; for example, two screens
                    // give 1, so bildschirm must be 0 or 1, or the IndexOutOfRangeException ends
                    // up in the catch below.
                    if (Screen.AllScreens.GetUpperBound(0) > 0)
                    {
                        secondary = Screen.AllScreens[bildschirm];
                        // Invoke runs the block on the form's UI thread and waits for it to
                        // finish, so the bounds are set before the touchscreen form is placed;
                        // this method is also called from session code running on the serial
                        // port's thread.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            this.WindowState = FormWindowState.Normal;
                            this.FormBorderStyle = FormBorderStyle.None;

                            this.Bounds = new System.Drawing.Rectangle(secondary.Bounds.X, secondary.Bounds.Y, secondary.Bounds.Width, secondary.Bounds.Height);
                            this.Location = Screen.AllScreens[bildschirm].WorkingArea.Location;


                        }));
                        // The touchscreen form gets the same bounds so it covers the main form on
                        // that screen; Manual start position makes it keep this location when it
                        // is shown later.
                        if (touchscreen.InvokeRequired)
                        {
                            touchscreen.Invoke((MethodInvoker)(() =>
                            {
                                //Touchscreen Form
                                touchscreen.StartPosition = FormStartPosition.Manual;
                                touchscreen.Bounds = new System.Drawing.Rectangle(secondary.Bounds.X, secondary.Bounds.Y, secondary.Bounds.Width, secondary.Bounds.Height);
                                touchscreen.Location = Screen.AllScreens[bildschirm].WorkingArea.Location;



                            }));
                        }
                        else
                        {
                            touchscreen.StartPosition = FormStartPosition.Manual;
                            touchscreen.Bounds = new System.Drawing.Rectangle(secondary.Bounds.X, secondary.Bounds.Y, secondary.Bounds.Width, secondary.Bounds.Height);
                            touchscreen.Location = Screen.AllScreens[bildschirm].WorkingArea.Location;

                        }

                    }
                    else
                    {
                        this.Invoke((MethodInvoker)(() =>
                        {
                            this.WindowState = FormWindowState.Normal;
                            this.FormBorderStyle = FormBorderStyle.None;
                            this.Bounds = Screen.PrimaryScreen.Bounds;
                            this.BringToFront();

                        }));
                    }

                    fullscreen = true;
                    // Choice of what appears: live view on maximizes the picture layers.
                    // Otherwise, with virtualBuzzerFlag the touchscreen form is always shown, on
                    // tabPage1 only when greenscreen is on and no background is selected, else on
                    // tabPage3. Without virtualBuzzerFlag the touchscreen form appears on tabPage1
                    // in that same greenscreen-without-background case, and every other case
                    // maximizes the picture layers.
                    if (CameraHandler.IsLiveViewOn)
                    {
                        LVpicBoxMaximize();
                    }
                    else
                    {

                        if (virtualBuzzerFlag)
                        {
                            if (GreenscreenSwitch.Checked)
                            {
                                if (backgroundSelected)
                                {

                                    // InvokeRequired chooses between marshalling to the
                                    // touchscreen form's thread and setting it directly, so the
                                    // same steps work from the port thread and from the UI thread.
                                    if (touchscreen != null && touchscreen.InvokeRequired)
                                    {
                                        touchscreen.Invoke((MethodInvoker)(() =>
                                        {
                                            touchscreen.tabControl1.SelectedTab = touchscreen.tabPage3;
                                            //Touchscreen Form
                                            touchscreen.Show();

                                        }));
                                    }
                                    else
                                    {
                                        //Touchscreen Form
                                        touchscreen.tabControl1.SelectedTab = touchscreen.tabPage3;
                                        touchscreen.Show();
                                    }
                                }
                                else
                                {
                                    if (touchscreen != null && touchscreen.InvokeRequired)
                                    {
                                        touchscreen.Invoke((MethodInvoker)(() =>
                                        {
                                            touchscreen.tabControl1.SelectedTab = touchscreen.tabPage1;
                                            //Touchscreen Form
                                            touchscreen.Show();

                                        }));
                                    }
                                    else
                                    {
                                        //Touchscreen Form
                                        touchscreen.tabControl1.SelectedTab = touchscreen.tabPage1;
                                        touchscreen.Show();
                                    }
                                }

                            }
                            else
                            {
                                if (touchscreen != null && touchscreen.InvokeRequired)
                                {
                                    touchscreen.Invoke((MethodInvoker)(() =>
                                    {
                                        touchscreen.tabControl1.SelectedTab = touchscreen.tabPage3;
                                        //Touchscreen Form
                                        touchscreen.Show();

                                    }));
                                }
                                else
                                {
                                    //Touchscreen Form
                                    touchscreen.tabControl1.SelectedTab = touchscreen.tabPage3;
                                    touchscreen.Show();
                                }
                            }
                        }
                        else
                        {
                            if (GreenscreenSwitch.Checked)
                            {
                                if (backgroundSelected)
                                {
                                    LVpicBoxMaximize();
                                }
                                else
                                {
                                    if (touchscreen != null && touchscreen.InvokeRequired)
                                    {
                                        touchscreen.Invoke((MethodInvoker)(() =>
                                        {
                                            touchscreen.tabControl1.SelectedTab = touchscreen.tabPage1;
                                            //Touchscreen Form
                                            touchscreen.Show();

                                        }));
                                    }
                                    else
                                    {
                                        //Touchscreen Form
                                        touchscreen.tabControl1.SelectedTab = touchscreen.tabPage1;
                                        touchscreen.Show();
                                    }
                                }


                            }
                            else
                            {
                                LVpicBoxMaximize();
                            }
                        }
                    }

                }
                else
                {
                    //Touchscreen Form
                    if (touchscreen != null && touchscreen.InvokeRequired)
                    {
                        touchscreen.Invoke((MethodInvoker)(() =>
                        {
                            touchscreen.Hide();

                        }));
                    }
                    else
                    {
                        // Touchscreen Form
                        touchscreen.Hide();
                    }

                    // The flag is cleared on the UI thread together with SendToBack;
                    // LVpicBoxMinimize then gives the window back its frame, size and position.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.SendToBack();
                        fullscreen = false;
                    }));
                    LVpicBoxMinimize();
                }


            }
            catch (Exception ex)
            {
                // Any failure takes a screenshot, is logged and is shown with full exception
                // details; the method then returns normally, so callers carry on with their next
                // step.
                PrintScreen();
                ErrorLog(ex);
                MessageBox.Show(ex.Message + "\r\n" + ex.TargetSite + "\r\n" + ex.Source + "\r\n" + ex.InnerException + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each BringToFront puts that control above the ones before it, so the final stacking is
        /// pictureBox2 on top, then label21, label12 and the live view box, all filling the form
        /// except label21, which sits visible at the top-left corner.
        /// </summary>
        public void LVpicBoxMaximize()
        {

            this.Invoke((MethodInvoker)(() =>
            {
                LiveViewPicBox.BringToFront();
                LiveViewPicBox.Dock = DockStyle.Fill;
                label12.BringToFront();
                label12.AutoSize = false;
                label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                label12.Dock = DockStyle.Fill;
                label21.BringToFront();
                label21.Visible = true;
                label21.Location = new Point(0, 0);
                pictureBox2.BringToFront();
                pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
                pictureBox2.Dock = DockStyle.Fill;
            }));
        }

        /// <summary>
        /// Reverses the maximized stacking by sending each layer back, hides label21 at its normal
        /// spot, and turns the form into a sizable 1082 by 800 window placed at 100, 50.
        /// </summary>
        public void LVpicBoxMinimize()
        {
            this.Invoke((MethodInvoker)(() =>
            {
                LiveViewPicBox.SendToBack();
                LiveViewPicBox.Dock = DockStyle.None;
                label12.SendToBack();
                label12.AutoSize = false;
                label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                label12.Dock = DockStyle.Fill;
                label21.SendToBack();
                label21.Location = new Point(424, 10);
                label21.Visible = false;
                pictureBox2.SendToBack();
                pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
                pictureBox2.Dock = DockStyle.Fill;
                WindowState = FormWindowState.Normal;
                FormBorderStyle = FormBorderStyle.Sizable;
                this.Size = new System.Drawing.Size(1082, 800);
                this.Location = new System.Drawing.Point(100, 50);


            }));
        }


        /// <summary>
        /// Lets the user choose a collage template. PNG and TIF images open the collage editor and
        /// set powerPointCollagenFlag to false. .pot and .potx templates are opened in PowerPoint
        /// to render a thumbnail and set the flag to true. Any other file is rejected. The flag and
        /// path are saved in application settings, and BuzzerPressed later reads the flag to pick
        /// its result path.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog file = new OpenFileDialog();
                file.InitialDirectory = vorlagepfad;
                file.Filter = "Collagen Vorlagen (*.PNG; *.TIF; *.TIFF;*.pot; *.potx)|*.PNG;*.TIF;*.TIFF;*.pot;*.potx|Alle Dateien (*.*)|*.*";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    vorlage = file.FileName;
                    string vorlageFinalPfad = vorlage;
                    // Thumbfile festlegen wenn vorhanden
                    string vorlageThumbPfad = thumbfile;
                    // The thumbnail always goes to the same file name under vorlagepfad, and that
                    // path is added to tempThumbfiles on every confirmed selection, whatever type
                    // was chosen.
                    thumbfile = vorlagepfad + "Thumbnail.jpg";
                    tempThumbfiles.Add(thumbfile);
                    //PowerPoint Vorlage einlesen wenn Powerpoint ausgewählt
                    string fileType = Path.GetExtension(vorlage);
                    // Only these exact casings count as images; a mixed casing such as ".pNg"
                    // falls through to the final else and is rejected, while the PowerPoint check
                    // below ignores case.
                    if ((fileType == ".png") || (fileType == ".tif") || (fileType == ".tiff") || (fileType == ".Png") || (fileType == ".Tif") || (fileType == ".Tiff") || (fileType == ".PNG") || (fileType == ".TIF") || (fileType == ".TIFF"))
                    {
                        // ShowDialog blocks until the editor closes; the instance stays in
                        // collEditor, which the collage path of BuzzerPressed later calls
                        // insertPictures on.
                        collEditor = new CollagenEditor.frmCollagenEditor(this, vorlage, vorlagepfad);
                        collEditor.ShowDialog();
                        powerPointCollagenFlag = false;
                        Canon.Properties.Settings.Default.PowerPointCollageFlag = powerPointCollagenFlag;
                        Canon.Properties.Settings.Default.vorlage = vorlage;
                        Canon.Properties.Settings.Default.Save();
                    }
                    else if ((fileType.ToLower() == ".pot") || (fileType.ToLower() == ".potx"))
                    {
                        try
                        {
                            // The template opens as an untitled copy without a window, and its
                            // first slide is exported as the JPEG thumbnail.
                            var oApp = new Microsoft.Office.Interop.PowerPoint.Application();
                            Microsoft.Office.Interop.PowerPoint.Presentations oPresSet = oApp.Presentations;
                            Microsoft.Office.Interop.PowerPoint._Presentation oPres = oPresSet.Open(vorlageFinalPfad, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Slides oSlides = oPres.Slides;
                            // The slide's size is scaled into pixels; for example, a 720 point
                            // wide slide gives 720 / 28.35 * 10.2, about 259 pixels.
                            int slideHeight = Convert.ToInt32((oPres.PageSetup.SlideHeight / 28.35) * 10.2);
                            int slideWidth = Convert.ToInt32((oPres.PageSetup.SlideWidth / 28.35) * 10.2);

                            oPres.Slides[1].Export(thumbfile, "jpg", slideWidth, slideHeight);
                            FileStream imgstream = new System.IO.FileStream(thumbfile, System.IO.FileMode.Open);
                            // A copy, because an image from a stream needs that stream as long
                            // as it lives.
                            System.Drawing.Image img = new Bitmap(System.Drawing.Image.FromStream(imgstream));
                            imgstream.Dispose();
                            imgstream.Close();
                            // The thumbnail is shown before PowerPoint is closed and quit, and the
                            // settings are saved only after these steps succeed.
                            pictureBox3.Image = img;

                            oPres.Close();
                            oApp.Quit();

                            powerPointCollagenFlag = true;
                            Canon.Properties.Settings.Default.PowerPointCollageFlag = powerPointCollagenFlag;
                            Canon.Properties.Settings.Default.vorlage = vorlage;
                            Canon.Properties.Settings.Default.thumbfile = thumbfile;

                            Canon.Properties.Settings.Default.Save();
                            pbStatusCollage.Image = hakengruen;
                            pbStatusAnzahlBilder.Image = hakengrau;
                        }
                        catch
                        {
                            // Any exception in this block, whatever its cause, shows this install
                            // message and marks the collage status red; the settings saved here
                            // are then left unchanged.
                            MessageBox.Show("Powerpoint ist nicht installiert. \rBitte installiere mindestens Microsoft Office mit Powerpoint 2010 Service Pack 2.");
                            pbStatusCollage.Image = hakenrot;
                        }
                    }
                    else
                    {
                        // The field vorlage already holds the rejected path at this point, while
                        // the saved vorlage setting keeps its earlier value; only the flag is
                        // stored as false.
                        powerPointCollagenFlag = false;
                        MessageBox.Show("Unzulässiger Dateityp \rBitte wähle entweder ein TIFF-Bild, ein PNG-Bild aus oder ein eine PowerPoint Vorlage mit der Dateiendung .pot; oder .potx!");
                        pbStatusCollage.Image = hakenrot;
                        Canon.Properties.Settings.Default.PowerPointCollageFlag = powerPointCollagenFlag;
                        Canon.Properties.Settings.Default.Save();
                    }
                }

            }
            catch (FileNotFoundException ex)
            {
                // Each of these handlers reports the problem and turns the collage status red;
                // only the general handler below also writes to the error log.
                MessageBox.Show("Datei nicht gefunden.\r\n" + ex.Message);
                pbStatusCollage.Image = hakenrot;
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show("Sie müssen eine Datei angeben.\r\n" + ex.Message);
                pbStatusCollage.Image = hakenrot;
            }
            catch (DirectoryNotFoundException ex)
            {
                MessageBox.Show("Der Ordner existiert nicht.\r\n" + ex.Message);
                pbStatusCollage.Image = hakenrot;
            }
            catch (Exception ex)
            {
                ErrorLog(ex);
                MessageBox.Show("Ups, irgendwas ist bei der Auswahl der Vorlage schief gelaufen. \r Probiere es nochmal.");
                pbStatusCollage.Image = hakenrot;
            }

        }

        /// <summary>
        /// Starts a session only on a CTS change while the port is open, CTS is asserted and the
        /// touchscreen form is hidden. DTR and RTS are dropped for the length of the session and
        /// raised again once BuzzerPressed completes.
        /// </summary>
        private async void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {

            try
            {
                if (e.EventType == SerialPinChange.CtsChanged)
                {
                    if (port.IsOpen)
                    {
                        if (port.CtsHolding == true)
                        {
                            if (!touchscreen.Visible)
                            {
                                port.DtrEnable = false;
                                port.RtsEnable = false;
                                // BuzzerPressed catches its own exceptions, so this line also
                                // returns after a failed session; the picture box then gets its
                                // background image and the control lines go back up.
                                await BuzzerPressed();
                                // The serial port raises this on its own thread.
                                LiveViewPicBox.Invoke((MethodInvoker)(() => LiveViewPicBox.Image = LiveViewPicBox.BackgroundImage));
                                port.DtrEnable = true;
                                port.RtsEnable = true;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                PrintScreen();
                ErrorLog(ex);
                MessageBox.Show(ex.Message + "\r\n" + ex.TargetSite + "\r\n" + ex.Source + "\r\n" + ex.InnerException + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Runs one capture session. BuzzerPressedFlag is true for its whole length and is cleared
        /// in finally. It starts live view if needed and takes anzahlBilder photos, each after a
        /// countdown of warteZeit seconds. It then watermarks and keys the files and presents the
        /// result. Waiting is done with Thread.Sleep on the calling thread, and each shot runs only
        /// while runningflag is set and pbStatusKamera shows hakengruen.
        /// </summary>
        public async Task BuzzerPressed()
        {
            BuzzerPressedFlag = true;
            try
            {
                // Live view is started only when the camera is neither filming nor already in live
                // view.
                if (!CameraHandler.IsFilming && !CameraHandler.IsLiveViewOn)
                {
                    CameraHandler.StartLiveView();
                }

                // A fixed 2 second pause comes before the first countdown, also when live view was
                // already running.
                Thread.Sleep(2000);

                for (int j = 0; j < anzahlBilder; j++)
                {
                    if (runningflag)
                    {
                        if (pbStatusKamera.Image == hakengruen)
                        {

                            if (port.IsOpen)
                            {
                                try
                                {
                                    // Before each countdown the port receives the number of shots
                                    // left; with anzahlBilder 3 it gets "3", "2", "1", and "0"
                                    // after the last photo. Write errors are ignored.
                                    port.Write(Convert.ToString(anzahlBilder - j));
                                }
                                catch (Exception ex)
                                {

                                }

                            }
                            // i runs from warteZeit down to 1. Text mode shows the number for one
                            // second. Image mode shows imageList2.Images[i - 1] for half a second
                            // and hides it for half a second, so imageList2 needs at least
                            // warteZeit images; with warteZeit 5 the indices go 4 down to 0.
                            for (int i = warteZeit; i > 0; i--)
                            {
                                if (runningflag)
                                {
                                    if (pbStatusKamera.Image == hakengruen)
                                    {
                                        if (!countdownImg)
                                        {

                                            label12.Invoke((MethodInvoker)(() =>
                                            {
                                                label12.Visible = true;
                                                label12.Text = i.ToString();
                                            }));
                                            Thread.Sleep(1000);
                                            label12.Invoke((MethodInvoker)(() =>
                                            {
                                                label12.Visible = false;
                                            }));
                                        } else
                                        {

                                            pictureBox2.Invoke((MethodInvoker)(() =>
                                            {
                                                pictureBox2.Visible = true;
                                                pictureBox2.Image = imageList2.Images[i - 1];
                                            }));
                                            Thread.Sleep(500);
                                            pictureBox2.Invoke((MethodInvoker)(() =>
                                            {
                                                pictureBox2.Visible = false;
                                            }));
                                            Thread.Sleep(500);
                                        }
                                    }
                                }
                            }

                            if (runningflag)
                            {
                                if (pbStatusKamera.Image == hakengruen)
                                {
                                    // The photo goes into tempBilderPfad, and a fixed 4.2 second
                                    // pause follows each shot before the next countdown or the
                                    // post-processing that reads that folder.
                                    CameraHandler.ImageSaveDirectory = tempBilderPfad;
                                    CameraHandler.TakePhoto();
                                    Thread.Sleep(4200);
                                    if (j == anzahlBilder - 1)
                                    {
                                        if (port.IsOpen)
                                        {
                                            try
                                            {
                                                port.Write(Convert.ToString(0));
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
                if (runningflag)
                {
                    // StopLiveView runs on the thread pool; if it has not finished, one 50 ms
                    // pause follows and the code moves on either way while imgBerechnung is shown.
                    var stop = Task.Run(() => CameraHandler.StopLiveView(true));
                    if (!stop.IsCompleted)
                    {
                        Thread.Sleep(50);
                    }
                    if (LiveViewPicBox.InvokeRequired)
                    {
                        LiveViewPicBox.Invoke((MethodInvoker)(() =>
                        {
                            LiveViewPicBox.Image = imgBerechnung;
                        }));
                    }
                    else
                    {
                        LiveViewPicBox.Image = imgBerechnung;
                    }

                    // Watermark übers Bild
                    if (watermark)
                    {
                        // The watermark pass runs over every temp file, in reverse path order,
                        // before the chroma keying pass below.
                        string[] TempFiles = Directory.GetFiles(tempBilderPfad);
                        Array.Reverse(TempFiles);
                        for (int i = 0; i < TempFiles.Length; i++)
                        {
                            wasserzeichenSetzen(TempFiles[i]);
                        }
                    }

                    // With greenscreen on, each temp file is passed to chroma.PictureKeying;
                    // without it a 3 second pause takes that place.
                    if (GreenscreenSwitch.Checked)
                    {
                        string[] TempFiles = Directory.GetFiles(tempBilderPfad);
                        Array.Reverse(TempFiles);
                        for (int i = 0; i < TempFiles.Length; i++)
                        {
                            chroma.PictureKeying(TempFiles[i]);
                        }
                    }
                    else
                    {
                        Thread.Sleep(3000);
                    }


                    // The flag saved by button3_Click decides whether PowerPoint or the collage
                    // editor builds the result.
                    if (powerPointCollagenFlag == true)
                    {
                        await ShowPresentation();
                    }
                    else
                    {
                        // Files are sorted by path, and the images go to insertPictures in that
                        // order.
                        string[] TempFiles = Directory.GetFiles(Environment.CurrentDirectory + "/" + tempBilderPfad);
                        Array.Sort(TempFiles);
                        List<Image<Rgba, byte>> einzelBilderList = new List<Image<Rgba, byte>>();

                        foreach (string tempfile in TempFiles)
                        {
                            FileStream fs = new System.IO.FileStream(tempfile, System.IO.FileMode.Open);
                            Bitmap img = new Bitmap(fs);
                            // The bitmap reads its pixels from the stream, so it is copied before
                            // the stream is closed.
                            Emgu.CV.Image<Emgu.CV.Structure.Rgba, byte> img1 = new Emgu.CV.Image<Emgu.CV.Structure.Rgba, byte>(img);
                            fs.Dispose();
                            fs.Close();
                            einzelBilderList.Add(img1);
                        }

                        // insertPictures receives the loaded images, anzahldruck and
                        // presentationPfad, and its returned Bitmap is what gets displayed.
                        Bitmap imgFinal = collEditor.insertPictures(einzelBilderList, anzahldruck, presentationPfad);
                        Image imgNew = imgFinal;
                        // A portrait result (width below height) is shown zoomed with the
                        // background cleared; the background and stretch mode are restored once
                        // the follow-up steps below are done.
                        if (imgNew.Width < imgNew.Height) {
                            LiveViewPicBox.Invoke((MethodInvoker)(() =>
                            {
                                LiveViewPicBox.SizeMode = PictureBoxSizeMode.Zoom;
                                LiveViewPicBox.BackgroundImage = null;
                            }));

                        }
                        LiveViewPicBox.Invoke((MethodInvoker)(() =>
                        {
                            LiveViewPicBox.Image = imgNew;

                        }));
                        // The result stays on screen for 10 seconds, then the same follow-up runs
                        // as in ShowPresentation: last image, copying single pictures, fullscreen
                        // and counter boxes.
                        Thread.Sleep(10000);

                        letztesBildAnzeigen();

                        EinzelbilderCopy();
                        if (CustomCheckBox1.Checked == false)
                        {

                            // When CustomCheckBox1 is unchecked, the next guest must choose a
                            // background again; with greenscreen on, fullscreenMode(true) then
                            // shows the touchscreen form on tabPage1.
                            backgroundSelected = false;
                        }
                        fullscreenMode(true);
                        if (textBox1.InvokeRequired)
                        {
                            textBox1.Invoke((MethodInvoker)(() =>
                            {
                                textBox1.Text = countprinter.ToString();
                            }));
                        }
                        else
                        {
                            textBox1.Text = countprinter.ToString();
                        }

                        if (textBox5.InvokeRequired)
                        {
                            textBox5.Invoke((MethodInvoker)(() =>
                            {
                                textBox5.Text = countevent.ToString();
                            }));
                        }
                        else
                        {
                            textBox5.Text = countevent.ToString();
                        }

                        // Set back Background
                        if (imgNew.Width < imgNew.Height){
                            LiveViewPicBox.Invoke((MethodInvoker)(() =>
                            {
                                LiveViewPicBox.BackgroundImage = imgWallpaper;
                                LiveViewPicBox.SizeMode = PictureBoxSizeMode.StretchImage;
                            }));
                        }


                    }
                    // Both result paths end with the wallpaper in the picture box.
                    LiveViewPicBox.Invoke((MethodInvoker)(() =>
                    {
                        LiveViewPicBox.Image = imgWallpaper;
                    }));
                    GC.Collect();

                    try
                    {
                        // After the session the port receives anzahlBilder again; errors are
                        // ignored.
                        if (port.IsOpen) port.Write(anzahlBilder.ToString());
                    }
                    catch
                    {
                    }
                    // tempBilderDelete runs only after both result paths have read the temp
                    // folder.
                    tempBilderDelete();
                    Thread.Sleep(500);

                    // Camera status red here, set outside this method, leads to a warning dialog
                    // after the session.
                    if ((pbStatusKamera.Image == hakenrot))
                    {
                        MessageBox.Show("Die Verbindung zur Kamera wurde unterbrochen. \r\n\nPrüfe folgendes: \r\n\n1. Ist die Kamera eingeschaltet? \r\n2. Ist das Kabel von der Kamera zum Computer richtig angeschlossen? \r\n3. Hat der Computer die Kamera erkannt? \r\n\nStoppe den Booth Vorgang, verbinde dich mit der Kamera erneut und starte die Booth wieder.", "Keine Verbindung zur Kamera!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {

                // An InvalidOperationException is only logged with no dialog or screenshot; the
                // finally block below clears BuzzerPressedFlag in every case.
                ErrorLog(ex);
            }

            catch (Exception ex)
            {
                PrintScreen();
                ErrorLog(ex);
                MessageBox.Show(ex.Message + "\r\n" + ex.TargetSite + "\r\n" + ex.Source + "\r\n" + ex.InnerException + "\r\n" + ex.StackTrace);
            }
            finally
            {
                BuzzerPressedFlag = false;
            }
        }

        /// <summary>
        /// Opens the PowerPoint template and adds a second slide holding all temp photos. It prints
        /// that slide when the printer counter allows, runs the show, and exports the slide as the
        /// next numbered JPEG in presentationPfad for SaveXampp. It then restores fullscreen and
        /// quits PowerPoint. It returns true even when a handler reported an error.
        /// </summary>
        private async Task<bool> ShowPresentation()
        {
            try
            {
                /// einzelbilder einladen

                string[] TempFiles = Directory.GetFiles(Environment.CurrentDirectory + "/" + tempBilderPfad);
                Array.Sort(TempFiles);
                // The order is descending after the reverse; each picture is added at 0, 0 above
                // the previous one, so the first file in ascending order ends up topmost.
                Array.Reverse(TempFiles);

                #region Powerpoint
                string strTemplate = vorlage;
                // ppLayoutCustom er kann mehrere Bilder auf einer Folie erstellen, muss dann aber bei add.Shapes.AddPicture für jedes Bild einen eigene Zeile machen, ppLayoutBlankist für nur ein Bild
                Microsoft.Office.Interop.PowerPoint.Application oApp;
                try
                {
                    oApp = new Microsoft.Office.Interop.PowerPoint.Application();
                }
                catch (COMException)
                {
                    // A COMException on the first start gets one retry; a second failure goes to
                    // the outer catch.
                    oApp = new Microsoft.Office.Interop.PowerPoint.Application();
                }

                Microsoft.Office.Interop.PowerPoint.Presentations oPresSet = oApp.Presentations;
                Microsoft.Office.Interop.PowerPoint._Presentation oPres = oPresSet.Open(strTemplate, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse);
                Microsoft.Office.Interop.PowerPoint.Slides oSlides = oPres.Slides;

                // The new slide is inserted at position 2, after the template's slide 1; printing,
                // the show and the export all use this slide.
                Microsoft.Office.Interop.PowerPoint._Slide oSlide = oSlides.Add(2, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutCustom);

                for (int i = 0; i < TempFiles.Length; i++)
                {
                    oSlide.Shapes.AddPicture(TempFiles[i], MsoTriState.msoFalse,
                        MsoTriState.msoTrue, 0, 0, 0, 0);
                }


                //PowerPoint Printvorgang
                try
                {
                    PrintOptions printOptions = oPres.PrintOptions;
                    printOptions.PrintInBackground = MsoTriState.msoFalse;
                    if (anzahldruck > 0)
                    {
                        // Printing needs enough counter left. For example, countprinter 5 and
                        // anzahldruck 2 prints slide 2 twice, leaves 3 and shows green;
                        // countprinter 2 leaves 0 and shows red; countprinter 1 prints nothing and
                        // shows red.
                        if ((countprinter - anzahldruck) >= 0)
                        {
                            oPres.PrintOut(2, 2, "", anzahldruck, MsoTriState.msoFalse);
                            countprinter = countprinter - anzahldruck;
                            if (countprinter > 0)
                            {
                                if (pbStatusToner.InvokeRequired)
                                {
                                    pbStatusToner.Invoke((MethodInvoker)(() =>
                                    {
                                        pbStatusToner.Image = hakengruen;
                                    }));
                                }
                                else
                                {
                                    pbStatusToner.Image = hakengruen;
                                }
                            }
                            else
                            {
                                if (pbStatusToner.InvokeRequired)
                                {
                                    pbStatusToner.Invoke((MethodInvoker)(() =>
                                    {
                                        pbStatusToner.Image = hakenrot;
                                    }));
                                }
                                else
                                {
                                    pbStatusToner.Image = hakenrot;
                                }
                            }
                        }
                        else
                        {
                            if (pbStatusToner.InvokeRequired)
                            {
                                pbStatusToner.Invoke((MethodInvoker)(() =>
                                {
                                    pbStatusToner.Image = hakenrot;
                                }));
                            }
                            else
                            {
                                pbStatusToner.Image = hakenrot;
                            }
                        }

                    }
                    // countevent goes up on every run that reaches here, whether or not anything
                    // was printed, and both counters are saved.
                    countevent = countevent + 1;
                    Canon.Properties.Settings.Default.cPrinter = countprinter;
                    Canon.Properties.Settings.Default.cEvent = countevent;
                    Canon.Properties.Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    PrintScreen();
                    ErrorLog(ex);
                    MessageBox.Show("Das Bild konnte nicht gedruckt werden.\r\n" + ex.Message);
                }
                Int32[] SlideIdx = new Int32[1];
                // The array holds just slide 1, which is set to advance after 0 seconds with no
                // effect, so the show moves straight on to the photo slide.
                for (int i = 0; i < 1; i++) SlideIdx[i] = i + 1;
                Microsoft.Office.Interop.PowerPoint.SlideRange oSldRng = oSlides.Range(SlideIdx);
                Microsoft.Office.Interop.PowerPoint.SlideShowTransition oSST = oSldRng.SlideShowTransition;
                oSST.AdvanceOnTime = MsoTriState.msoTrue;
                oSST.AdvanceTime = 0.0F;
                oSST.EntryEffect = PpEntryEffect.ppEffectNone;

                Microsoft.Office.Interop.PowerPoint.SlideShowSettings oSSS = oPres.SlideShowSettings;
                // The show runs from slide 1 to the photo slide 2.
                oSSS.StartingSlide = 1;
                oSSS.EndingSlide = 2;
                oSSS.Run();
                // While the show runs, fullscreenMode(false) hides the touchscreen form and sends
                // the form behind it.
                fullscreenMode(false);
                try
                {
                    string[] FilesPresent = Directory.GetFiles(presentationPfad);
                    string presentPfadAbs = Environment.CurrentDirectory + "/" + presentationPfad;

                    // Export size uses the same scaling as the thumbnail with a larger factor; a
                    // 720 point wide slide gives about 3901 pixels.
                    int faktorHeight = Convert.ToInt32((oApp.ActivePresentation.PageSetup.SlideHeight / 28.35) * 153.6);
                    int faktorWidth = Convert.ToInt32((oApp.ActivePresentation.PageSetup.SlideWidth / 28.35) * 153.6);

                    if (FilesPresent.Length != 0)
                    {
                        int[] intFiles = new int[FilesPresent.Length];
                        for (int i = 0; i < FilesPresent.Length; i++)
                        {
                            // The path is split on '_' and '.' and the second piece is parsed; for
                            // a path "pres/picture_0012.jpg" that is "0012", giving 12. A piece
                            // that is not a number throws a FormatException, which goes to the
                            // outer catch.
                            intFiles[i] = short.Parse(FilesPresent[i].Split(new char[] { '_', '.' })[1]);
                        }
                        Array.Sort(intFiles);
                        int nextNumber = intFiles.Max() + 1;
                        string prefix;
                        // The prefix pads the number to four digits; a highest existing number of
                        // 12 gives 13 and "picture_0013.jpg".
                        if (nextNumber < 10)
                        {
                            prefix = "picture_000";
                        }
                        else if (nextNumber < 100)
                        {
                            prefix = "picture_00";
                        }
                        else if (nextNumber < 1000)
                        {
                            prefix = "picture_0";
                        }
                        else
                        {
                            prefix = "picture_";
                        }
                        string pictureName = prefix + nextNumber + ".jpg";
                        oSlide.Export(presentPfadAbs + pictureName, "JPG", faktorWidth, faktorHeight);
                        SaveXampp(pictureName);
                    }
                    else
                    {
                        // An empty folder starts numbering at picture_0000.jpg, so the next export
                        // becomes picture_0001.jpg.
                        oSlide.Export(presentPfadAbs + "picture_0000.jpg", "JPG", faktorWidth, faktorHeight);
                        SaveXampp("picture_0000.jpg");
                    }

                }

                catch (FileNotFoundException ex)
                {
                    MessageBox.Show("Datei nicht gefunden.\r\n" + ex.Message);
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show("Sie müssen eine Datei angeben.\r\n" + ex.Message);
                }
                catch (DirectoryNotFoundException ex)
                {
                    MessageBox.Show("Der Ordner existiert nicht.\r\n" + ex.Message);
                }
                letztesBildAnzeigen();

                EinzelbilderCopy();
                // A 6 second pause lets the show run before fullscreen mode returns.
                Thread.Sleep(6000);
                if (CustomCheckBox1.Checked == false)
                {

                    backgroundSelected = false;
                }
                fullscreenMode(true);
                if (textBox1.InvokeRequired)
                {
                    textBox1.Invoke((MethodInvoker)(() =>
                    {
                        textBox1.Text = countprinter.ToString();
                    }));
                }
                else
                {
                    textBox1.Text = countprinter.ToString();
                }

                if (textBox5.InvokeRequired)
                {
                    textBox5.Invoke((MethodInvoker)(() =>
                    {
                        textBox5.Text = countevent.ToString();
                    }));
                }
                else
                {
                    textBox5.Text = countevent.ToString();
                }

                // The presentation is closed and PowerPoint quit only at the very end, after the
                // show, the export and the fullscreen restore.
                oPres.Close();
                oApp.Quit();
                #endregion
            }
            catch (Exception ex)
            {
                PrintScreen();
                ErrorLog(ex);
                MessageBox.Show(ex.Message + "\r\n" + ex.TargetSite + "\r\n" + ex.Source + "\r\n" + ex.InnerException + "\r\n" + ex.StackTrace);
            }
            return true;

        }

    }
}

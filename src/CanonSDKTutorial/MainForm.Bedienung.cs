/*
 * Drives the photo booth's operator controls on the main form. Button and control handlers print
 * the last collage within a stored sheet budget, load camera presets, and choose countdown, buzzer
 * and wallpaper images. They also copy single shots and collages to the web folder or a USB
 * target, and stamp a free-version watermark. Most choices are written to Settings.Default at
 * once, so they survive a restart. PropertyChanged rebuilds the chroma keyer from the shared
 * background and colour flags, so any handler that changes one of these calls it again. The keyer
 * has to exist before button7_Click_1 runs it.
 */
using Canon.Properties;
using ChromaKey;
using EDSDKLib;
using Emgu.CV;
using Emgu.CV.Structure;
using Microsoft.Win32;
using Newtonsoft.Json;
using Siticone.UI.WinForms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TouchscreenWF;

namespace CanonSDKTutorial
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Grabs the whole primary screen and saves it as a JPEG in the error log folder, so a
		/// crash report comes with a picture of what the operator saw. Every exception here is
		/// swallowed, so a failed capture never hides the error being logged.
		/// </summary>
		public void PrintScreen()
		{
			try
			{
				using (Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height))
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.CopyFromScreen(0, 0, 0, 0, bitmap.Size);
					// Date parts are joined without zero padding, so a value of 5 seconds is
					// written as "5", not "05".
					string datum = DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + " " + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second;
					bitmap.Save(errorlogspfad + "Fehler " + datum + ".jpg", ImageFormat.Jpeg);
				}
			}
			catch
			{
			}
		}

		private void button6_Click(object sender, EventArgs e)
		{
			// An empty lastPic means no collage has been shown yet, and then the click does
			// nothing.
			if (lastPic != "")
			{
				PrintDocument printDocument = new PrintDocument();
				printDocument.PrintPage += PrintPage;
				short kopien;
				// A failed parse leaves kopien at 0, which falls into the range message below.
				short.TryParse(textBox7.Text, out kopien);
				if (kopien > 0 && kopien <= 20)
				{
					// countprinter is the number of sheets still left. With 10 left, 3 copies
					// print and leave 7. A request for 12 is refused and nothing is printed.
					if (countprinter - kopien >= 0)
					{
						printDocument.PrinterSettings.Copies = kopien;
						printDocument.Print();
						// The counter is only reduced after Print returns, and it is saved right
						// away, so the remaining count survives a restart.
						countprinter -= kopien;
						Settings.Default.cPrinter = countprinter;
						Settings.Default.Save();
						textBox1.Text = countprinter.ToString();
						textBox7.Text = "1";
						// The toner mark turns red once the budget reaches exactly zero.
						if (countprinter > 0)
						{
							pbStatusToner.Image = hakengruen;
						}
						else
						{
							pbStatusToner.Image = hakenrot;
						}
					}
					else
					{
						MessageBox.Show("Nicht genügend Toner und Papier im Drucker!");
					}
				}
				else
				{
					MessageBox.Show("Der Wert muss zwischen 1 und 20 liegen!");
					textBox7.Text = "1";
				}
			}
		}

		/// <summary>
		/// Finds the newest collage in the presentation folder by its number and shows a copy of it
		/// in pictureBox1.
		/// </summary>
		private void letztesBildAnzeigen()
		{
			try
			{
				string[] files = Directory.GetFiles(presentationPfad);
				if (files != null)
				{
					int[] nummern = new int[files.Length];
					for (int i = 0; i < files.Length; i++)
					{
						// Each full path is split at '_' and '.', and the second piece is parsed
						// as the number. For example, "pres/picture_0042.jpg" gives the pieces
						// "pres/picture", "0042" and "jpg", so the number is 42. A piece that is
						// not a number throws, and the catch below handles it.
						nummern[i] = short.Parse(files[i].Split(new char[] { '_', '.' })[1]);
					}
					Array.Sort(nummern);
					// An empty folder leaves lastPic unchanged.
					if (nummern.Length >= 1)
					{
						if (nummern.Max() == 0)
						{
							// The highest number is padded back to four digits. 42 becomes
							// "picture_0042" and 7 becomes "picture_0007". Numbers from 1000 up
							// are used as they are.
							lastPic = presentationPfad + "/picture_000" + nummern.Max();
						}
						else if (nummern.Max() < 10)
						{
							lastPic = presentationPfad + "/picture_000" + nummern.Max();
						}
						else if (nummern.Max() < 100)
						{
							lastPic = presentationPfad + "/picture_00" + nummern.Max();
						}
						else if (nummern.Max() < 1000)
						{
							lastPic = presentationPfad + "/picture_0" + nummern.Max();
						}
						else
						{
							lastPic = presentationPfad + "/picture_" + nummern.Max();
						}
						lastPic += ".jpg";
						// A copy, because an image from a stream needs that stream as long as it
						// lives.
						using (FileStream fileStream = new FileStream(lastPic, FileMode.Open))
						using (Image image = Image.FromStream(fileStream))
						{
							pictureBox1.Image = new Bitmap(image);
						}
					}
				}
			}
			catch (Exception error)
			{
				// Screenshot first, then log, then a message box with the full exception details.
				PrintScreen();
				ErrorLog(error);
				MessageBox.Show(error.Message + "\r\n" + error.TargetSite + "\r\n" + error.Source + "\r\n" + error.InnerException + "\r\n" + error.StackTrace);
			}
		}

		/// <summary>
		/// Print handler for button6_Click. It draws lastPic into a fixed box of 592 by 395 at
		/// offset 15,8, so the picture is scaled to that box whatever its own size.
		/// </summary>
		private void PrintPage(object o, PrintPageEventArgs e)
		{
			try
			{
				using (Image image = Image.FromFile(lastPic))
				{
					e.Graphics.DrawImage(image, 15, 8, 592, 395);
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
		}

		/// <summary>
		/// Sets the window title, starts the local web server, clears the temp picture folder,
		/// restores the saved collage preview and makes sure the single-shot folder exists.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			this.Text = "Insta-Booth by .Torvilix " + label25.Text + " V" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			try
			{
				// The batch file is only launched, not waited on. "Online" means Start did not
				// throw, not that the server answers.
				Process process = new Process();
				process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				process.StartInfo.FileName = apachepath + "apache_start.bat";
				process.Start();
				label1.Text = "Webserver Online";
				pbStatusXAMPP.Image = hakengruen;
			}
			catch (Exception)
			{
				label1.Text = "Webserver Offline";
				pbStatusXAMPP.Image = hakenrot;
			}
			// Clears shots left over from a previous session, so the first collage is built only
			// from new ones.
			tempBilderDelete();
			// thumbfile comes from the saved settings. Only when it still exists are the collage
			// and image-count marks shown green.
			if (File.Exists(thumbfile))
			{
				tempThumbfiles.Clear();
				tempThumbfiles.Add(thumbfile);
				FileStream fileStream = new FileStream(thumbfile, FileMode.Open);
				// A copy, because an image from a stream needs that stream as long as it lives.
				Image image = new Bitmap(Image.FromStream(fileStream));
				fileStream.Dispose();
				fileStream.Close();
				pictureBox3.Image = image;
				pbStatusCollage.Image = hakengruen;
				pbStatusAnzahlBilder.Image = hakengruen;
			}
			try
			{
				if (!Directory.Exists(einzelbilderpfad))
				{
					Directory.CreateDirectory(einzelbilderpfad);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("Ordner Einzelbilder anlegen fehlgeschlagen: {0}", ex.ToString()));
			}
		}

		/// <summary>
		/// With greenscreen on, every temp shot is keyed in reverse listing order before the
		/// presentation runs. This needs chroma to have been built by PropertyChanged.
		/// </summary>
		private async void button7_Click_1(object sender, EventArgs e)
		{
		    if (GreenscreenSwitch.Checked)
			{
				string[] TempFiles = Directory.GetFiles(tempBilderPfad);
				Array.Reverse(TempFiles);
				for (int i = 0; i < TempFiles.Length; i++)
				{
					this.chroma.PictureKeying(TempFiles[i]);
				}
			}
			await ShowPresentation();
		}

		/// <summary>
		/// Copies every temp shot into the single-shot folder under the same name, overwriting
		/// files that already exist there.
		/// </summary>
		private void EinzelbilderCopy()
		{
			try
			{
				if (Directory.Exists(tempBilderPfad))
				{
					string[] files = Directory.GetFiles(tempBilderPfad);
					foreach (string sourceFileName in files)
					{
						string destFileName = Path.Combine(einzelbilderpfad, Path.GetFileName(sourceFileName));
						File.Copy(sourceFileName, destFileName, true);
					}
				}
				else
				{
					MessageBox.Show("Temp Bilder Ordner existier nicht beim kopieren der Bilder!");
				}
			}
			catch (Exception error)
			{
				PrintScreen();
				ErrorLog(error);
				MessageBox.Show(error.Message + "\r\n" + error.TargetSite + "\r\n" + error.Source + "\r\n" + error.InnerException + "\r\n" + error.StackTrace);
			}
		}

		/// <summary>
		/// Deletes the temp shots one by one. The first IOException is reported and ends the loop,
		/// so the remaining files stay. Other exception types are not caught here.
		/// </summary>
		private void tempBilderDelete()
		{
			string[] files = Directory.GetFiles(tempBilderPfad);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					File.Delete(files[i]);
				}
				catch (IOException error)
				{
					PrintScreen();
					ErrorLog(error);
					MessageBox.Show(error.Message + "\r\n" + error.TargetSite + "\r\n" + error.Source + "\r\n" + error.InnerException + "\r\n" + error.StackTrace + "\r\n Dateien löschen aus Temporärem Ordner fehlgeschlagen.");
					break;
				}
			}
		}

		/// <summary>
		/// Each preset button first stores the camera's current Av, Tv, ISO and white balance in
		/// the alt_ fields, so btnModeRueck_Click can restore them. Pressing two presets in a row
		/// stores the first preset's values, not the values from before.
		/// </summary>
		private void btnModeTag_Click(object sender, EventArgs e)
		{
			alt_Av = CameraHandler.GetStringSetting(PropertyID.Av);
			alt_Tv = CameraHandler.GetStringSetting(PropertyID.Tv);
			alt_ISO = CameraHandler.GetStringSetting(PropertyID.ISO);
			alt_WB = CameraHandler.GetSetting(PropertyID.WhiteBalance);
			// Av, Tv and ISO are given as display strings and turned into camera values by
			// CameraValues. White balance is passed as a raw number.
			CameraHandler.SetSetting(PropertyID.Av, CameraValues.AV(" 8"));
			CameraHandler.SetSetting(PropertyID.Tv, CameraValues.TV("1/200"));
			CameraHandler.SetSetting(PropertyID.ISO, CameraValues.ISO("ISO 100"));
			CameraHandler.SetSetting(PropertyID.WhiteBalance, 1u);
		}

		private void btnModeWolkig_Click(object sender, EventArgs e)
		{
			alt_Av = CameraHandler.GetStringSetting(PropertyID.Av);
			alt_Tv = CameraHandler.GetStringSetting(PropertyID.Tv);
			alt_ISO = CameraHandler.GetStringSetting(PropertyID.ISO);
			alt_WB = CameraHandler.GetSetting(PropertyID.WhiteBalance);
			CameraHandler.SetSetting(PropertyID.Av, CameraValues.AV("6.3"));
			CameraHandler.SetSetting(PropertyID.Tv, CameraValues.TV("1/160"));
			CameraHandler.SetSetting(PropertyID.ISO, CameraValues.ISO("ISO 400"));
			CameraHandler.SetSetting(PropertyID.WhiteBalance, 1u);
		}

		private void btnModeNacht_Click(object sender, EventArgs e)
		{
			alt_Av = CameraHandler.GetStringSetting(PropertyID.Av);
			alt_Tv = CameraHandler.GetStringSetting(PropertyID.Tv);
			alt_ISO = CameraHandler.GetStringSetting(PropertyID.ISO);
			alt_WB = CameraHandler.GetSetting(PropertyID.WhiteBalance);
			CameraHandler.SetSetting(PropertyID.Av, CameraValues.AV("5.6"));
			CameraHandler.SetSetting(PropertyID.Tv, CameraValues.TV("1/125"));
			CameraHandler.SetSetting(PropertyID.ISO, CameraValues.ISO("ISO 640"));
			CameraHandler.SetSetting(PropertyID.WhiteBalance, 2u);
		}

		/// <summary>
		/// Restores the stored settings only when all three strings are set. White balance is not
		/// part of this check.
		/// </summary>
		private void btnModeRueck_Click(object sender, EventArgs e)
		{
			if (alt_Av != "" && alt_Tv != "" && alt_ISO != "")
			{
				CameraHandler.SetSetting(PropertyID.Av, CameraValues.AV(alt_Av));
				CameraHandler.SetSetting(PropertyID.Tv, CameraValues.TV(alt_Tv));
				CameraHandler.SetSetting(PropertyID.ISO, CameraValues.ISO(alt_ISO));
				CameraHandler.SetSetting(PropertyID.WhiteBalance, alt_WB);
			}
		}

		/// <summary>
		/// Empties the web server's image folder. Only the three listed exception types are caught,
		/// and the first failure stops the rest of the deletes.
		/// </summary>
		private void btnWlanOrdnerDelete_Click(object sender, EventArgs e)
		{
			try
			{
				string[] files = Directory.GetFiles(xamppImagePath);
				foreach (string path in files)
				{
					File.Delete(path);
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
		}

		/// <summary>
		/// Publishes a collage to the web folder by copying it from the presentation folder under
		/// the same file name, overwriting any earlier copy.
		/// </summary>
		public void SaveXampp(string datei)
		{
			try
			{
				File.Copy(presentationPfad + "/" + datei, xamppImagePath + "/" + datei, true);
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
		}

		/// <summary>
		/// Applies a chosen collage template. Its masks become mask0.png, mask1.png and so on in
		/// the template folder, and their count becomes the number of shots per collage.
		/// </summary>
		public void SelectedCollage(string thumbfile, VorlageDaten vorlage)
		{
			this.thumbfile = thumbfile;
			try
			{
				// Old masks mask0 to mask9 are removed first, so a template with fewer masks
				// leaves no stale files behind.
				for (int i = 0; i < 10; i++)
				{
					if (File.Exists(vorlagepfad + "mask" + i + ".png"))
					{
						File.Delete(vorlagepfad + "mask" + i + ".png");
					}
				}
				List<Image<Gray, byte>> imgMaskList = vorlage.imgMaskList;
				int num = 0;
				foreach (Image<Gray, byte> item in imgMaskList)
				{
					item.Save(vorlagepfad + "mask" + num + ".png");
					num++;
				}
				// The image count equals the number of masks saved. A template with 4 masks writes
				// mask0 to mask3 and sets anzahlBilder to 4.
				anzahlBilder = num;
				textBox4.Text = anzahlBilder.ToString();
				Settings.Default.anzBilder = anzahlBilder;
				Settings.Default.Save();
				pbStatusAnzahlBilder.Image = hakengruen;
				// The template's layout, angle, order and festival-code settings are stored only
				// when the thumbnail file exists. Otherwise vorlageParameter keeps its earlier
				// value.
				if (File.Exists(thumbfile))
				{
					FileStream fileStream = new FileStream(thumbfile, FileMode.Open);
					// A copy, because an image from a stream needs that stream as long as it
					// lives.
					Image image = new Bitmap(Image.FromStream(fileStream));
					fileStream.Dispose();
					fileStream.Close();
					pictureBox3.Image = image;
					vorlageParameter = vorlage;
					Settings.Default.thumbfile = thumbfile;
					Settings.Default.rechteck = vorlage.rechteck;
					Settings.Default.winkel = vorlage.winkel;
					Settings.Default.reihenfolge = vorlage.reihenfolge;
					Settings.Default.FestivalCodeFlag = vorlage.FestivalCodeFlag;
					Settings.Default.FestivalCode = vorlage.strFestivalCode;
					Settings.Default.FestivalCodeColor = vorlage.schriftColor;
					Settings.Default.FestivalCodeSize = vorlage.schriftSize;
					Settings.Default.FestivalCodePosition = vorlage.FestivalCodePosition;
					Settings.Default.PowerPointCollageFlag = false;
					Settings.Default.Save();
					pbStatusCollage.Image = hakengruen;
				}
				// Rebuilds the keyer so that later keying uses the current settings.
				PropertyChanged();
			}
			catch (Exception error)
			{
				// Any failure turns both the collage and the image-count marks red.
				ErrorLog(error);
				pbStatusCollage.Image = hakenrot;
				pbStatusAnzahlBilder.Image = hakenrot;
			}
		}

		/// <summary>
		/// Fragt in einem kleinen Dialog den Lizenz Key ab und lässt ihn vom Lizenz Server prüfen
		/// </summary>
		private void btnRegistrieren_Click(object sender, EventArgs e)
		{
			// The dialog is built in code. AcceptButton and CancelButton let Enter and Esc close
			// it with OK or Cancel.
			using (Form dialog = new Form())
			{
				dialog.Text = "Registrierung";
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.ClientSize = new Size(360, 110);

				Label lblKey = new Label();
				lblKey.Text = "Bitte geben Sie Ihren Lizenz Key ein:";
				lblKey.SetBounds(12, 12, 336, 20);

				TextBox txtKey = new TextBox();
				txtKey.Name = "txtKey";
				txtKey.SetBounds(12, 36, 336, 23);

				Button btnOk = new Button();
				btnOk.Text = "OK";
				btnOk.DialogResult = DialogResult.OK;
				btnOk.SetBounds(192, 72, 75, 26);

				Button btnAbbrechen = new Button();
				btnAbbrechen.Text = "Abbrechen";
				btnAbbrechen.DialogResult = DialogResult.Cancel;
				btnAbbrechen.SetBounds(273, 72, 75, 26);

				dialog.Controls.AddRange(new Control[] { lblKey, txtKey, btnOk, btnAbbrechen });
				dialog.AcceptButton = btnOk;
				dialog.CancelButton = btnAbbrechen;

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Gleiche Prüfung wie beim Start, gespeichert wird nur ein freigeschalteter Key
					Registrierung reg = new Registrierung(this);
					reg.registrieren(txtKey.Text);
				}
			}
		}

		/// <summary>
		/// Zeichnet das Wasserzeichen der Free Version auf das Foto und speichert es unter gleichem Namen als JPEG
		/// </summary>
		public void wasserzeichenSetzen(string path)
		{
			try
			{
				// Über eine Kopie im Speicher laden, damit die Datei nicht gesperrt bleibt
				MemoryStream speicher = new MemoryStream();
				using (FileStream datei = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					datei.CopyTo(speicher);
				}
				speicher.Position = 0;

				// The bytes are already in memory, so the same path can be overwritten by the Save
				// below.
				using (speicher)
				using (Image original = Image.FromStream(speicher))
				using (Bitmap bild = new Bitmap(original.Width, original.Height, PixelFormat.Format24bppRgb))
				{
					// The source resolution is copied only when it is positive, because
					// SetResolution does not take zero.
					if (original.HorizontalResolution > 0 && original.VerticalResolution > 0)
					{
						bild.SetResolution(original.HorizontalResolution, original.VerticalResolution);
					}
					using (Graphics g = Graphics.FromImage(bild))
					{
						g.DrawImage(original, 0, 0, original.Width, original.Height);
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

						string text = "Free Version";
						// Text height scales with the picture width, with a floor of 12 px. A 3000
						// px wide photo gets 250 px text, and the shadow is then offset by
						// 250/25+1 = 11 px.
						float schriftgroesse = Math.Max(12f, bild.Width / 12f);
						using (Font schrift = new Font(FontFamily.GenericSansSerif, schriftgroesse, FontStyle.Bold, GraphicsUnit.Pixel))
						using (SolidBrush band = new SolidBrush(Color.FromArgb(90, 0, 0, 0)))
						using (SolidBrush schatten = new SolidBrush(Color.FromArgb(120, 0, 0, 0)))
						using (SolidBrush pinsel = new SolidBrush(Color.FromArgb(150, 255, 255, 255)))
						using (StringFormat mitte = new StringFormat())
						{
							mitte.Alignment = StringAlignment.Center;
							mitte.LineAlignment = StringAlignment.Center;

							// Großer Schriftzug schräg über die Bildmitte
							g.TranslateTransform(bild.Width / 2f, bild.Height / 2f);
							g.RotateTransform(-25f);
							SizeF groesse = g.MeasureString(text, schrift);
							// After moving the origin to the centre and rotating, the dark band is
							// twice the picture width and 1.2 times the text height, centred on
							// the origin. This keeps it across the whole picture after the tilt.
							g.FillRectangle(band, -bild.Width, -groesse.Height * 0.6f, bild.Width * 2f, groesse.Height * 1.2f);
							g.DrawString(text, schrift, schatten, schriftgroesse / 25f + 1f, schriftgroesse / 25f + 1f, mitte);
							g.DrawString(text, schrift, pinsel, 0f, 0f, mitte);
							g.ResetTransform();

							// Kleiner Schriftzug in jeder Ecke, damit er auch auf zugeschnittenen Bildern bleibt
							using (Font klein = new Font(FontFamily.GenericSansSerif, schriftgroesse / 3f, FontStyle.Bold, GraphicsUnit.Pixel))
							using (StringFormat ecke = new StringFormat())
							{
								// The corner text and its margin are both a third of the main
								// size, about 83 px for a 3000 px wide photo.
								float rand = schriftgroesse / 3f;
								RectangleF flaeche = new RectangleF(rand, rand, bild.Width - 2 * rand, bild.Height - 2 * rand);
								// The four Near/Far pairs place the same text in the top-left,
								// bottom-left, top-right and bottom-right corners of the inset
								// rectangle.
								foreach (StringAlignment waagrecht in new[] { StringAlignment.Near, StringAlignment.Far })
								{
									foreach (StringAlignment senkrecht in new[] { StringAlignment.Near, StringAlignment.Far })
									{
										ecke.Alignment = waagrecht;
										ecke.LineAlignment = senkrecht;
										g.DrawString(text, klein, pinsel, flaeche, ecke);
									}
								}
							}
						}
					}

					// Als JPEG mit hoher Qualität unter gleichem Namen zurückschreiben
					ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
					using (EncoderParameters parameter = new EncoderParameters(1))
					{
						parameter.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
						bild.Save(path, jpeg, parameter);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog(ex);
			}
		}

		/// <summary>
		/// F12 and None are stored as an empty string, so neither can act as the buzzer key.
		/// </summary>
		public void selectedBuzzerKey(Keys taste)
		{
			buzzerKey = taste.ToString();
			if (buzzerKey == "F12" || buzzerKey == "None")
			{
				buzzerKey = "";
			}
			Settings.Default.buzzerTaste = buzzerKey;
			Settings.Default.Save();
		}

		/// <summary>
		/// Saves the new greenscreen background, rebuilds the keyer with it and switches to full
		/// screen.
		/// </summary>
		public void SelectedBackground(string newBackground)
		{
			neuerHintergrund = newBackground;
			Settings.Default.neuerHintergrund = neuerHintergrund;
			Settings.Default.Save();
			backgroundSelected = true;
			PropertyChanged();
			fullscreenMode(true);
		}

		private void checkBoxGreenscreen_CheckedChanged(object sender, EventArgs e)
		{
			// The keyer is only rebuilt when the switch is turned on. Turning it off changes
			// nothing here.
			if (GreenscreenSwitch.Checked)
			{
				PropertyChanged();
			}
		}

		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 turns countdown images off, and any other index turns them on.
			if (comboBox2.SelectedIndex == 0)
			{
				countdownImg = false;
			}
			else
			{
				countdownImg = true;
			}
			Settings.Default.countdownImg = countdownImg;
			Settings.Default.Save();
		}

		/// <summary>
		/// Builds a new chroma keyer from the current background and colour flags, using the OpenCL
		/// class when OpenCL is available and the CPU class otherwise. Initialisierung has to
		/// follow the constructor before the keyer is used.
		/// </summary>
		private void PropertyChanged()
		{
            
            if (Emgu.CV.CvInvoke.HaveOpenCL)
            {
                chroma = new ChromaKeyOpenCL(neuerHintergrund, RGBfarbanpassungsflag, Belichtungfarbanpassungsflag, farbanpassungsflag, gammawert, multiplikator, pyrdownflag, 0.5);
                chroma.Initialisierung();
            }
            else
            {
                chroma = new ChromaKeyOpenCLCPU(neuerHintergrund, RGBfarbanpassungsflag, Belichtungfarbanpassungsflag, farbanpassungsflag, gammawert, multiplikator, pyrdownflag, 0.5);
                chroma.Initialisierung();
            }
        }

		/// <summary>
		/// Colour correction on. This handler changes only the general flag, while the next two
		/// also pick the RGB or exposure mode.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton1.Checked)
			{
				farbanpassungsflag = true;
			}
			else
			{
				farbanpassungsflag = false;
			}
			// Each of these handlers saves its flags and rebuilds the keyer, so the new mode
			// applies to the next keyed shot.
			Settings.Default.farbanpassungsflag = farbanpassungsflag;
			Settings.Default.Save();
			PropertyChanged();
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton2.Checked)
			{
				farbanpassungsflag = true;
				RGBfarbanpassungsflag = true;
				Belichtungfarbanpassungsflag = false;
			}
			else
			{
				// Unchecking clears only the RGB flag. farbanpassungsflag and the exposure flag
				// stay as they are.
				RGBfarbanpassungsflag = false;
			}
			Settings.Default.farbanpassungsflag = farbanpassungsflag;
			Settings.Default.RGBfarbanpassungsflag = RGBfarbanpassungsflag;
			Settings.Default.Belichtungfarbanpassungsflag = Belichtungfarbanpassungsflag;
			Settings.Default.Save();
			PropertyChanged();
		}

		private void radioButton3_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton3.Checked)
			{
				farbanpassungsflag = true;
				RGBfarbanpassungsflag = false;
				Belichtungfarbanpassungsflag = true;
			}
			else
			{
				// Unchecking clears only the exposure flag.
				Belichtungfarbanpassungsflag = false;
			}
			Settings.Default.farbanpassungsflag = farbanpassungsflag;
			Settings.Default.RGBfarbanpassungsflag = RGBfarbanpassungsflag;
			Settings.Default.Belichtungfarbanpassungsflag = Belichtungfarbanpassungsflag;
			Settings.Default.Save();
			PropertyChanged();
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox2.Checked)
			{
				// Stores the pyrdown choice and passes it to the next keyer.
				pyrdownflag = true;
			}
			else
			{
				pyrdownflag = false;
			}
			Settings.Default.pyrdownflag = pyrdownflag;
			Settings.Default.Save();
			PropertyChanged();
		}

		/// <summary>
		/// Opens each single shot as a Bitmap and disposes it at once. A file that cannot be
		/// decoded throws out of this handler.
		/// </summary>
		private void button10_Click(object sender, EventArgs e)
		{
			string[] files = Directory.GetFiles(einzelbilderpfad);
			for (int i = 0; i < files.Length; i++)
			{
				new Bitmap(files[i]).Dispose();
			}
        }

		private void textBox4_Change(object sender, EventArgs e)
		{
			int result = 0;
			// Accepts 1 to 9 as green and an empty box as grey. Values such as 0 or 12 take the
			// same path as text that is not a number.
			if (int.TryParse(textBox4.Text, out result) && int.Parse(textBox4.Text) > 0 && int.Parse(textBox4.Text) < 10)
			{
				pbStatusAnzahlBilder.Image = hakengruen;
			}
			else if (textBox4.Text == "")
			{
				pbStatusAnzahlBilder.Image = hakengrau;
			}
			else
			{
				MessageBox.Show("Der angegebene Wert ist keine Zahl!");
				pbStatusAnzahlBilder.Image = hakenrot;
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				countdownColor = colorDialog1.Color;
				// Invoke runs the colour updates on the thread that owns each control.
				label12.Invoke(new MethodInvoker(delegate
				{
					label12.ForeColor = countdownColor;
				}));
				btnColor.Invoke(new MethodInvoker(delegate
				{
					btnColor.BackColor = countdownColor;
				}));
				Settings.Default.countdownColor = countdownColor;
				Settings.Default.Save();
				// The touch form gets the countdown colour only in its constructor, so it is
				// closed and built again to use the new colour.
				touchscreen.Close();
				touchscreen = new TouchForm(this, GreenscreenSwitch.Checked, virtualBuzzerFlag, Environment.CurrentDirectory + "/Greenscreen Hintergründe/", countdownColor, Settings.Default.wallpaper);
			}
		}

		/// <summary>
		/// Each countdown picture box works the same way: it opens the dialog at the current file,
		/// shows and saves the chosen file, and then reloads all five countdown images.
		/// </summary>
		private void pbCountdown1_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = countdownImg1;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				countdownImg1 = openFileDialog.FileName;
				pbCountdown1.Image = Image.FromFile(countdownImg1);
				Settings.Default.countdownImg1 = countdownImg1;
				Settings.Default.Save();
				updateCountdownImages();
			}
		}

		private void pbCountdown2_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = countdownImg2;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				countdownImg2 = openFileDialog.FileName;
				pbCountdown2.Image = Image.FromFile(countdownImg2);
				Settings.Default.countdownImg2 = countdownImg2;
				Settings.Default.Save();
				updateCountdownImages();
			}
		}

		private void pbCountdown3_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = countdownImg3;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				countdownImg3 = openFileDialog.FileName;
				pbCountdown3.Image = Image.FromFile(countdownImg3);
				Settings.Default.countdownImg3 = countdownImg3;
				Settings.Default.Save();
				updateCountdownImages();
			}
		}

		private void pbCountdown4_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = countdownImg4;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				countdownImg4 = openFileDialog.FileName;
				pbCountdown4.Image = Image.FromFile(countdownImg4);
				Settings.Default.countdownImg4 = countdownImg4;
				Settings.Default.Save();
				updateCountdownImages();
			}
		}

		private void pbCountdown5_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = countdownImg5;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				countdownImg5 = openFileDialog.FileName;
				pbCountdown5.Image = Image.FromFile(countdownImg5);
				Settings.Default.countdownImg5 = countdownImg5;
				Settings.Default.Save();
				updateCountdownImages();
			}
		}

		/// <summary>
		/// Refills imageList2 in the order 1 to 5, skipping any image that fails to load. If image
		/// 2 is missing, image 3 moves to index 1, so the list index no longer matches the slot
		/// number.
		/// </summary>
		private void updateCountdownImages()
		{
			imageList2.Images.Clear();
			try
			{
				pbCountdown1.Image = Image.FromFile(countdownImg1);
				imageList2.Images.Add(Image.FromFile(countdownImg1));
			}
			catch
			{
				pbCountdown1.Image = null;
			}
			try
			{
				pbCountdown2.Image = Image.FromFile(countdownImg2);
				imageList2.Images.Add(Image.FromFile(countdownImg2));
			}
			catch
			{
				pbCountdown2.Image = null;
			}
			try
			{
				pbCountdown3.Image = Image.FromFile(countdownImg3);
				imageList2.Images.Add(Image.FromFile(countdownImg3));
			}
			catch
			{
				pbCountdown3.Image = null;
			}
			try
			{
				pbCountdown4.Image = Image.FromFile(countdownImg4);
				imageList2.Images.Add(Image.FromFile(countdownImg4));
			}
			catch
			{
				pbCountdown4.Image = null;
			}
			try
			{
				pbCountdown5.Image = Image.FromFile(countdownImg5);
				imageList2.Images.Add(Image.FromFile(countdownImg5));
			}
			catch
			{
				pbCountdown5.Image = null;
			}
		}

		/// <summary>
		/// Swaps the start-screen wallpaper. The old image is disposed only after all three
		/// controls point to the new one.
		/// </summary>
		private void pbStartbildschirm_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = wallpaper;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				wallpaper = openFileDialog.FileName;
				Image altesWallpaper = imgWallpaper;
				imgWallpaper = Image.FromFile(wallpaper);
				pbStartbildschirm.Image = imgWallpaper;
				LiveViewPicBox.Image = imgWallpaper;
				LiveViewPicBox.BackgroundImage = imgWallpaper;
				altesWallpaper?.Dispose();
				Settings.Default.wallpaper = wallpaper;
				Settings.Default.Save();
			}
		}

		/// <summary>
		/// Chooses the image shown while a collage is being computed, and saves its path.
		/// </summary>
		private void pbBerechnetBildschirm_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = berechnung;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				berechnung = openFileDialog.FileName;
				imgBerechnung = Image.FromFile(berechnung);
				pbBerechnetBildschirm.Image = imgBerechnung;
				Settings.Default.berechnung = berechnung;
				Settings.Default.Save();
			}
		}

		private void pbBuzzerNormalAuswahl_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = buzzerNormalImg;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Der Touchscreen liest das Bild aus den Einstellungen, wenn er neu gebaut wird.
				buzzerNormalImg = openFileDialog.FileName;
				pbBuzzerNormalAuswahl.Image = Image.FromFile(buzzerNormalImg);
				Settings.Default.buzzerNormalImg = buzzerNormalImg;
				Settings.Default.Save();
			}
		}

		/// <summary>
		/// Same flow as the normal buzzer image, for the pressed state.
		/// </summary>
		private void pbBuzzerPressedAuswahl_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = buzzerPressedImg;
			openFileDialog.Filter = "Bilder (*.jpg, *.jpeg, *.tiff, *.tif, *.png, *.bmp) | *.jpg; *.jpeg; *.tiff; *.tif; *.png; *bmp | Alle Dateien (*.*)|*.*";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				buzzerPressedImg = openFileDialog.FileName;
				pbBuzzerPressedAuswahl.Image = Image.FromFile(buzzerPressedImg);
				Settings.Default.buzzerPressedImg = buzzerPressedImg;
				Settings.Default.Save();
			}
		}

		/// <summary>
		/// Copies all single shots and collages into Photobooth/Einzelbilder and
		/// Photobooth/Collagen under a chosen folder. Cancelling the dialog changes nothing.
		/// </summary>
		private void btnUSBcopy_Click(object sender, EventArgs e)
		{
			try
			{
				string selectedPath = "";
				// Both source folders are built from the current directory plus the stored folder
				// names.
				DirectoryInfo einzelbilderOrdner = new DirectoryInfo(Environment.CurrentDirectory + "/" + einzelbilderpfad);
				DirectoryInfo collagenOrdner = new DirectoryInfo(Environment.CurrentDirectory + "/" + presentationPfad);
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					selectedPath = folderBrowserDialog.SelectedPath;
					Directory.CreateDirectory(selectedPath + "/Photobooth/");
					Directory.CreateDirectory(selectedPath + "/Photobooth/Einzelbilder/");
					Directory.CreateDirectory(selectedPath + "/Photobooth/Collagen/");
					FileInfo[] files = einzelbilderOrdner.GetFiles();
					foreach (FileInfo fileInfo in files)
					{
						string destFileName = Path.Combine(selectedPath + "/Photobooth/Einzelbilder/", fileInfo.Name);
						// Existing files are not overwritten. A name that already exists at the
						// target throws an IOException, which ends the copy and turns the mark
						// red.
						fileInfo.CopyTo(destFileName, false);
					}
					FileInfo[] collagenFiles = collagenOrdner.GetFiles();
					foreach (FileInfo collageInfo in collagenFiles)
					{
						string collageDestFileName = Path.Combine(selectedPath + "/Photobooth/Collagen/", collageInfo.Name);
						collageInfo.CopyTo(collageDestFileName, false);
					}
					pbStatusCopy.Image = hakengruen;
				}
			}
			catch (IOException error)
			{
				ErrorLog(error);
				MessageBox.Show(error.Message + "\r\n");
				pbStatusCopy.Image = hakenrot;
			}
		}
	}
}

/*
 * Checks that the main form falls back to the free version whenever license validation fails, and
 * that the watermark marks images. Each test saves a local server address and a key into Settings,
 * then builds the main form, which checks the license while starting. PruefeFreeVersion asserts
 * every free-version sign at once: watermark flag, greenscreen lock, red status, label, title and
 * the Full setting. The server side is an external script, an in-process HttpListener, or nothing
 * listening at all.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Canon.Properties;
using CanonSDKTutorial;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Lizenzprüfung (Free Version ohne gültige Lizenz) und Wasserzeichen.</summary>
    public class RegistrierungTests
    {
        /// <summary>
        /// Binding to port 0 lets the system choose a free port; the listener is stopped at once so
        /// a server can take that port.
        /// </summary>
        private static int FreierPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Saved, so that the next MainForm reads the address and key when it starts.
        /// </summary>
        private static void SetzeServer(int port, string key)
        {
            Settings.Default.LizenzServer = "http://127.0.0.1:" + port + "/";
            Settings.Default.Key = key;
            Settings.Default.Save();
        }

        private static void PruefeFreeVersion(MainForm form)
        {
            Ui(() =>
            {
                Assert.True(form.watermark);
                // A single false check: the greenscreen switch must be disabled and unchecked, and
                // groupBox8 disabled.
                Assert.False(form.GreenscreenSwitch.Enabled || form.GreenscreenSwitch.Checked || form.groupBox8.Enabled);
                Assert.Same(form.hakenrot, form.pbStatusVersion.Image);
                Assert.Equal("Free Version", form.label25.Text);
                Assert.Contains("Free Version", form.Text);
            });
            Assert.False(Settings.Default.Full);
        }

        [Fact]
        public void FreeVersion_wennDerStandinAblehnt()
        {
            string ordner = Ordner;
            while (!File.Exists(Path.Combine(ordner, "stubs/lizenzserver.py")))
            {
                ordner = Path.GetDirectoryName(ordner);
            }
            // The script writes the requests it receives into this temp file, so the sent key can
            // be checked.
            string log = Path.GetTempFileName();
            int port = FreierPort();
            // The port and the quoted log path are passed as arguments; UseShellExecute must be
            // false to redirect output.
            var server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(ordner, "stubs/lizenzserver.py") + "\" " + port + " \"" + log + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Waits up to 10 s until a TCP connection succeeds, meaning the script is
                // listening.
                Assert.True(Warte(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10000));
                SetzeServer(port, "TEST-KEY-1");
                MainForm form = StarteMainForm();
                PruefeFreeVersion(form);
                Assert.Contains("ungültig", Ui(() => form.label26.Text));
                Schliesse(form);
                // Proves that the form sent its key as the licenseKey parameter.
                Assert.Contains("licenseKey=TEST-KEY-1", File.ReadAllText(log));
            }
            finally
            {
                // Kill and wait in finally end the process before its log is deleted, even when an
                // assert failed.
                server.Kill();
                server.WaitForExit();
                File.Delete(log);
            }
        }

        [Fact]
        public void FreeVersion_ohneAntwortDesServers()
        {
            // Nothing listens on the new port, so the request fails and the form must still start
            // as the free version.
            SetzeServer(FreierPort(), "TEST-KEY-2");
            MainForm form = StarteMainForm();
            PruefeFreeVersion(form);
            Schliesse(form);
        }

        [Fact]
        public void Ablehnung_beiFremdemKeyAbgelaufenOderKaputterAntwort()
        {
            int port = FreierPort();
            // Read by the server thread on every request, so the loop below can change the reply
            // between checks.
            string antwort = "";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the process alive; listener.Stop makes GetContext
            // throw, and the catch ends the loop.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext k = listener.GetContext();
                        byte[] daten = Encoding.UTF8.GetBytes(antwort);
                        k.Response.OutputStream.Write(daten, 0, daten.Length);
                        k.Response.Close();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
            SetzeServer(port, "MEIN-KEY");
            MainForm form = StarteMainForm();
            // The round-trip format "o" gives ISO 8601 timestamps: one 30 days ahead, one a day in
            // the past.
            string spaeter = DateTime.UtcNow.AddDays(30).ToString("o");
            string frueher = DateTime.UtcNow.AddDays(-1).ToString("o");
            // Three replies that must each be rejected: another key with a valid date, the own key
            // but expired, and a body that is not JSON.
            foreach (string a in new[]
            {
                "{\"success\":true,\"licenseKey\":\"ANDERER-KEY\",\"expiresAt\":\"" + spaeter + "\"}",
                "{\"success\":true,\"licenseKey\":\"MEIN-KEY\",\"expiresAt\":\"" + frueher + "\"}",
                "kein json",
            })
            {
                antwort = a;
                // Each turn runs the license check again with a new Registrierung on the same
                // form.
                Ui(() => new Registrierung(form).checkLicenseOnLoad());
                PruefeFreeVersion(form);
            }
            Schliesse(form);
            listener.Stop();
        }

        [Fact]
        public void Wasserzeichen_aendertPixelUndBehaeltNamenUndGroesse()
        {
            // Empty key and no server give the free version, so the watermark is active.
            SetzeServer(FreierPort(), "");
            MainForm form = StarteMainForm();
            string datei = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            // A uniform SteelBlue 640x480 JPEG serves as input.
            using (var bild = new Bitmap(640, 480))
            {
                using (Graphics g = Graphics.FromImage(bild))
                {
                    g.Clear(Color.SteelBlue);
                }
                bild.Save(datei, ImageFormat.Jpeg);
            }
            form.wasserzeichenSetzen(datei);
            // Nicht gesperrt, gleicher Name, gleiche Größe, weiter JPEG
            using (var stream = new FileStream(datei, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            using (var bild = new Bitmap(stream))
            {
                Assert.Equal(new Size(640, 480), bild.Size);
                Assert.Equal(ImageFormat.Jpeg.Guid, bild.RawFormat.Guid);
                int geaendert = 0;
                // Samples every 17th pixel, 18,071 samples; a pixel counts as changed when its
                // summed channel distance from SteelBlue (70, 130, 180) exceeds 40.
                for (int i = 0; i < 640 * 480; i += 17)
                {
                    Color c = bild.GetPixel(i % 640, i / 640);
                    if (Math.Abs(c.R - 70) + Math.Abs(c.G - 130) + Math.Abs(c.B - 180) > 40) geaendert++;
                }
                // More than 1000 changed samples show the watermark is visible and not just JPEG
                // noise.
                Assert.True(geaendert > 1000, "geänderte Pixel: " + geaendert);
            }
            Schliesse(form);
            File.Delete(datei);
        }
    }
}

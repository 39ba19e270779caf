/*
 * Checks chroma keying of camera photos against a plain single-colour background in three ways. It
 * checks the pixel colours after PictureKeying, whether the colour options move the person's
 * colour toward the background, and whether the live view shows the background once the
 * green-screen switch is on. Each test instance works in its own temporary folder, which holds the
 * 1 x 1 background image and the photos. Dispose deletes that folder with everything in it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CanonSDKTutorial;
using ChromaKey;
using EDSDKLib;
using Xunit;
using static Canon.Tests.Umgebung;

namespace Canon.Tests
{
    /// <summary>Green Screen vor einem einfarbigen Hintergrund.</summary>
    public class ChromaKeyTests : IDisposable
    {
        private static readonly Color hgFarbe = Color.FromArgb(120, 160, 230);
        /// <summary>
        /// A fresh GUID-named folder per instance keeps the tests from seeing each other's photos.
        /// </summary>
        private readonly string ordner = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly string hintergrund;

        public ChromaKeyTests()
        {
            hintergrund = Path.Combine(ordner, "hg.png");
            // A single pixel is enough for the background image, because the tests compare only
            // against hgFarbe.
            Bitmap bmp = new Bitmap(1, 1);
            bmp.SetPixel(0, 0, hgFarbe);
            bmp.Save(hintergrund, ImageFormat.Png);
        }

        public void Dispose()
        {
            Directory.Delete(ordner, true);
        }

        private static Bitmap Lade(string pfad)
        {
            // Loading from a byte copy leaves the file unlocked, whereas GDI+ keeps a file open
            // for the lifetime of a Bitmap built from its path; Keye needs the file unlocked so it
            // can reload and delete the photo.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(pfad)));
        }

        private static int Abstand(Color a, Color b)
        {
            // Returns the largest per-channel difference; for example, (120,160,230) against
            // (125,150,230) gives 10, so a tolerance of 8 limits each channel separately.
            return new[] { a.R - b.R, a.G - b.G, a.B - b.B }.Max(Math.Abs);
        }

        /// <summary>Foto der Kamera (Person bei x = 540), gekeyt wie nach PropertyChanged.</summary>
        private (Bitmap vorher, Bitmap nachher) Keye(bool rgb, bool belichtung)
        {
            SDKHandler kamera = new SDKHandler();
            kamera.OpenSession(kamera.GetCameraList()[0]);
            // Each option pair gets its own subfolder, such as fFalseFalse, so the wait below sees
            // only this call's photo.
            kamera.ImageSaveDirectory = Path.Combine(ordner, "f" + rgb + belichtung);
            kamera.TakePhoto();
            string[] dateien = null;
            // The photo may appear only after TakePhoto returns, so the folder is polled for up to
            // 5 s until it holds exactly one file.
            Assert.True(Warte(() => (dateien = Directory.GetFiles(kamera.ImageSaveDirectory)).Length == 1, 5000));
            Bitmap vorher = Lade(dateien[0]);
            AbstractChromaKey chroma = new ChromaKeyOpenCLCPU(hintergrund, rgb, belichtung, true, 20, 1.0f, false, 0.5);
            chroma.Initialisierung();
            // PictureKeying rewrites the photo at the same path; reloading that path gives the
            // keyed result, which must still be a JPEG.
            chroma.PictureKeying(dateien[0]);
            Bitmap nachher = Lade(dateien[0]);
            Assert.Equal(ImageFormat.Jpeg.Guid, nachher.RawFormat.Guid);
            // Deleting the photo leaves the folder empty, so a second call with the same options
            // again finds exactly one file.
            File.Delete(dateien[0]);
            return (vorher, nachher);
        }

        [Fact]
        public void PictureKeying_ErsetztGruenDurchHintergrundUndLaesstPersonStehen()
        {
            var (vorher, nachher) = Keye(false, false);
            Assert.Equal(vorher.Size, nachher.Size);
            // Points in the four regions away from the person must take the background colour,
            // within 8 per channel.
            foreach (Point p in new[] { new Point(20, 20), new Point(1180, 20), new Point(250, 400), new Point(1000, 780) })
            {
                Assert.True(Abstand(hgFarbe, nachher.GetPixel(p.X, p.Y)) <= 8, "Hintergrund " + p);
            }
            // Kopf, Oberkörper, Beine
            foreach (Point p in new[] { new Point(540, 180), new Point(440, 300), new Point(540, 700) })
            {
                Assert.True(Abstand(vorher.GetPixel(p.X, p.Y), nachher.GetPixel(p.X, p.Y)) <= 8, "Person " + p);
            }
            // Kein grüner Saum
            for (int x = 0; x < nachher.Width; x++)
            {
                Color c = nachher.GetPixel(x, 250);
                Assert.True(c.G - Math.Max(c.R, c.B) < 15, "Grün bei x = " + x);
            }
        }

        /// <summary>RGB: Farbbalance (Anteile) des Personenmittels; Belichtung: seine Helligkeit.</summary>
        private static double[] Merkmal(Bitmap vorher, Bitmap nachher, bool rgb)
        {
            double[] c = new double[4];
            // Samples every fourth pixel in each direction; a pixel counts as part of the person
            // when the unkeyed photo is not green-dominant by 20 or more, and its keyed colour is
            // then summed.
            for (int y = 0; y < vorher.Height; y += 4)
            {
                for (int x = 0; x < vorher.Width; x += 4)
                {
                    Color v = vorher.GetPixel(x, y), n = nachher.GetPixel(x, y);
                    if (v.G - Math.Max(v.R, v.B) < 20)
                    {
                        c[0] += n.R; c[1] += n.G; c[2] += n.B; c[3]++;
                    }
                }
            }
            // For the 1 x 1 background (120,160,230), the RGB feature is 120/510, 160/510 and
            // 230/510, about 0.235, 0.314 and 0.451; the exposure feature is 0.299·120 + 0.587·160
            // + 0.114·230 = 156.02.
            return rgb ? c.Take(3).Select(k => k / (c[0] + c[1] + c[2])).ToArray() : new[] { (0.299 * c[0] + 0.587 * c[1] + 0.114 * c[2]) / c[3] };
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void Farbanpassung_RuecktPersonZumHintergrund(bool rgb, bool belichtung)
        {
            Bitmap hg = Lade(hintergrund);
            double[] ziel = Merkmal(hg, hg, rgb);
            // The distance is the sum of the absolute differences between the person feature and
            // the background feature.
            Func<(Bitmap vorher, Bitmap nachher), double> abstand = f => Merkmal(f.vorher, f.nachher, rgb).Zip(ziel, (x, y) => Math.Abs(x - y)).Sum();
            // The same camera setup is keyed twice, once without and once with the option under
            // test; the option must cut the distance by more than 10 %.
            double ohne = abstand(Keye(false, false)), mit = abstand(Keye(rgb, belichtung));
            Assert.True(mit < ohne * 0.9, ohne + " -> " + mit);
        }

        [Fact]
        public void LiveView_MitGreenscreen_ZeigtHintergrundStattGruen()
        {
            MainForm form = StarteMainForm();
            try
            {
                Rufe(form, "SessionButton_Click", null, EventArgs.Empty);
                var kamera = Feld<SDKHandler>(form, "CameraHandler");
                // In der freien Version ist der Schalter gesperrt: hier direkt eingeschaltet
                SetzeFeld(form, "neuerHintergrund", hintergrund);
                Ui(() => form.GreenscreenSwitch.Checked = true);
                // Live view is started on the UI thread, and the picture box is also read there
                // below.
                Ui(() => kamera.StartLiveView());
                Color rand = Color.Empty, person = Color.Empty;
                Assert.True(Warte(() =>
                {
                    Ui(() =>
                    {
                        // The frame is copied while on the UI thread so the pixels come from one
                        // consistent image; a blank 960 x 640 bitmap is used while no frame exists
                        // yet.
                        Bitmap kopie = new Bitmap(form.LiveViewPicBox.Image ?? new Bitmap(960, 640));
                        rand = kopie.GetPixel(20, 20);
                        person = kopie.GetPixel(480, 300);
                    });
                    // Polls for up to 10 s until the edge pixel is within 12 of the background;
                    // the person point is then checked against the red (200,30,40) with a
                    // tolerance of 25.
                    return Abstand(rand, hgFarbe) <= 12;
                }, 10000), "Rand: " + rand);
                Assert.True(Abstand(person, Color.FromArgb(200, 30, 40)) <= 25, "Person: " + person);
            }
            finally
            {
                Schliesse(form);
            }
        }
    }
}

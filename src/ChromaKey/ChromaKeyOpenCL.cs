using Emgu.CV;
using Emgu.CV.Structure;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ChromaKey
{
    /// <summary>
    /// Green-Screen-Keyer: ersetzt den grünen Hintergrund von Live-Bildern und Fotos durch das Bild
    /// neuerHintergrund (auf Bildgröße gebracht, mittig beschnitten). Ein Pixel gilt als grün, wenn G
    /// die größere von R und B um mehr als gruenUntergrenze übersteigt, ganz grün ab gruenObergrenze;
    /// dazwischen wird weich überblendet. Am Vordergrund wird Grünstich entfernt (G höchstens max(R, B)),
    /// damit kein grüner Saum bleibt.
    /// Farbanpassung (nur wenn farbanpassungsflag): RGBfarbanpassungsflag rückt die Farbbalance (Anteile
    /// der Kanalmittel) des Vordergrunds zu der des Hintergrunds; Belichtungfarbanpassungsflag rückt
    /// seine Helligkeit über ein Gamma zur Helligkeit des Hintergrunds, das Gamma höchstens um gammawert
    /// Prozent von 1 entfernt, danach mal multiplikator. anpassungsanteil (0 bis 1) ist der Anteil des
    /// Abstands, um den der Vordergrund angeglichen wird: 0 = keine Angleichung, 0,5 = halber Weg, 1 = ganz.
    /// pyrdownflag: Live-Bilder werden halbiert gekeyt und wieder hochskaliert.
    /// Mit OpenCL liefe dieselbe Rechnung auf der Grafikkarte; der Emgu-Ersatz meldet kein OpenCL, daher
    /// rechnen beide Keyer hier dieselben verwalteten Schritte.
    /// </summary>
    public class ChromaKeyOpenCL : AbstractChromaKey
    {
        private const int gruenUntergrenze = 20;
        private const int gruenObergrenze = 60;

        private readonly string neuerHintergrund;
        private readonly bool RGBfarbanpassungsflag;
        private readonly bool Belichtungfarbanpassungsflag;
        private readonly bool farbanpassungsflag;
        private readonly int gammawert;
        private readonly float multiplikator;
        private readonly bool pyrdownflag;
        private readonly double anpassungsanteil;

        private Bitmap hintergrund;
        // Zuletzt auf Bildgröße gebrachter Hintergrund (BGRA) und seine Kanalmittel (B, G, R);
        // Live-Bilder haben immer dieselbe Größe, so wird nur einmal skaliert.
        private Size hintergrundGroesse;
        private byte[] hintergrundPixel;
        private double[] hintergrundMittel;
        private readonly object sperre = new object();

        public ChromaKeyOpenCL(string neuerHintergrund, bool RGBfarbanpassungsflag, bool Belichtungfarbanpassungsflag, bool farbanpassungsflag, int gammawert, float multiplikator, bool pyrdownflag, double anpassungsanteil)
        {
            this.neuerHintergrund = neuerHintergrund;
            this.RGBfarbanpassungsflag = RGBfarbanpassungsflag;
            this.Belichtungfarbanpassungsflag = Belichtungfarbanpassungsflag;
            this.farbanpassungsflag = farbanpassungsflag;
            this.gammawert = gammawert;
            this.multiplikator = multiplikator;
            this.pyrdownflag = pyrdownflag;
            this.anpassungsanteil = Math.Max(0.0, Math.Min(1.0, anpassungsanteil));
        }

        /// <summary>Lädt das Hintergrundbild über eine Kopie im Speicher (die Datei bleibt frei).</summary>
        public override void Initialisierung()
        {
            Bitmap neu = Laden(neuerHintergrund);
            lock (sperre)
            {
                hintergrund?.Dispose();
                hintergrund = neu;
                hintergrundPixel = null;
            }
        }

        public override Bitmap LiveViewKeying(Image<Rgb, Byte> img)
        {
            using (Bitmap bmp = img.ToBitmap())
            {
                return LiveViewKeying(bmp);
            }
        }

        public override Bitmap LiveViewKeying(System.Drawing.Image img)
        {
            return Keying(img, pyrdownflag, true);
        }

        public override Bitmap LiveViewKeyingLite(Image<Rgb, Byte> img)
        {
            using (Bitmap bmp = img.ToBitmap())
            {
                return LiveViewKeyingLite(bmp);
            }
        }

        /// <summary>Günstiger: immer auf dem halbierten Bild und ohne Farbanpassung.</summary>
        public override Bitmap LiveViewKeyingLite(System.Drawing.Image img)
        {
            return Keying(img, true, false);
        }

        /// <summary>Keyt das Foto in voller Größe und schreibt es unter gleichem Namen und Format zurück.</summary>
        public override void PictureKeying(string pfadEingangsbild)
        {
            ImageFormat format;
            Bitmap ergebnis;
            using (Bitmap foto = Laden(pfadEingangsbild))
            {
                format = foto.RawFormat;
                ergebnis = Keying(foto, false, true);
            }
            using (ergebnis)
            using (MemoryStream ms = new MemoryStream())
            {
                if (format.Guid == ImageFormat.Jpeg.Guid)
                {
                    ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    EncoderParameters qualitaet = new EncoderParameters(1);
                    qualitaet.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                    ergebnis.Save(ms, jpeg, qualitaet);
                }
                else
                {
                    ergebnis.Save(ms, format.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : format);
                }
                File.WriteAllBytes(pfadEingangsbild, ms.ToArray());
            }
        }

        /// <summary>
        /// Keyt ein Bild: halbiert es bei verkleinern vorher und skaliert das Ergebnis zurück; passt den
        /// Vordergrund bei anpassen nach den Flags an. Gibt eine neue 32-bpp-Bitmap in Bildgröße zurück.
        /// </summary>
        private Bitmap Keying(System.Drawing.Image bild, bool verkleinern, bool anpassen)
        {
            if (verkleinern && bild.Width >= 2 && bild.Height >= 2)
            {
                using (Bitmap klein = Zeichnen(bild, new Rectangle(0, 0, bild.Width, bild.Height), bild.Width / 2, bild.Height / 2))
                using (Bitmap gekeyt = Keying(klein, false, anpassen))
                {
                    return Zeichnen(gekeyt, new Rectangle(0, 0, gekeyt.Width, gekeyt.Height), bild.Width, bild.Height);
                }
            }
            int w = bild.Width;
            int h = bild.Height;
            byte[] px = Pixel(bild);
            double[] hgMittel;
            byte[] hg = HintergrundFuer(w, h, out hgMittel);

            // 1. Durchgang: Grünanteil je Pixel, Grünstich entfernen, Mittel des Vordergrunds
            byte[] alpha = new byte[w * h];
            double[] summe = new double[3];
            double gewichte = 0;
            for (int j = 0, i = 0; j < alpha.Length; j++, i += 4)
            {
                int m = Math.Max(px[i], px[i + 2]);
                int abstand = px[i + 1] - m;
                int a = abstand <= gruenUntergrenze ? 0 : abstand >= gruenObergrenze ? 255 : (abstand - gruenUntergrenze) * 255 / (gruenObergrenze - gruenUntergrenze);
                alpha[j] = (byte)a;
                if (abstand > 0)
                {
                    px[i + 1] = (byte)m;
                }
                int vg = 255 - a;
                summe[0] += px[i] * vg;
                summe[1] += px[i + 1] * vg;
                summe[2] += px[i + 2] * vg;
                gewichte += vg;
            }

            // 2. Durchgang: Vordergrund anpassen und mit dem Hintergrund mischen
            byte[] tabelle = Anpassungstabelle(anpassen && gewichte > 0, summe.Select(s => s / Math.Max(gewichte, 1)).ToArray(), hgMittel);
            for (int j = 0, i = 0; j < alpha.Length; j++, i += 4)
            {
                int a = alpha[j];
                for (int k = 0; k < 3; k++)
                {
                    px[i + k] = (byte)((tabelle[k * 256 + px[i + k]] * (255 - a) + hg[i + k] * a + 127) / 255);
                }
                px[i + 3] = 255;
            }
            Bitmap ergebnis = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData bd = ergebnis.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(px, 0, bd.Scan0, px.Length);
            ergebnis.UnlockBits(bd);
            return ergebnis;
        }

        /// <summary>
        /// Umsetztabelle je Kanal (B, G, R, je 256 Werte) für den Vordergrund mit den Mitteln vg; ohne
        /// Farbanpassung die Identität.
        /// </summary>
        private byte[] Anpassungstabelle(bool anpassen, double[] vg, double[] hg)
        {
            byte[] tabelle = new byte[3 * 256];
            bool rgb = anpassen && farbanpassungsflag && RGBfarbanpassungsflag;
            bool belichtung = anpassen && farbanpassungsflag && Belichtungfarbanpassungsflag && !rgb;
            double gamma = 1.0;
            if (belichtung)
            {
                // Helligkeit (0..1) des Vordergrunds und ihr Ziel; Gamma so, dass vgHell^gamma = ziel
                double vgHell = Math.Max(0.02, Math.Min(0.98, (0.114 * vg[0] + 0.587 * vg[1] + 0.299 * vg[2]) / 255));
                double hgHell = (0.114 * hg[0] + 0.587 * hg[1] + 0.299 * hg[2]) / 255;
                double ziel = Math.Max(0.02, Math.Min(0.98, vgHell + anpassungsanteil * (hgHell - vgHell)));
                double grenze = 1 + Math.Abs(gammawert) / 100.0;
                gamma = Math.Max(1 / grenze, Math.Min(grenze, Math.Log(ziel) / Math.Log(vgHell)));
            }
            double vgGrau = Math.Max(vg.Sum() / 3, 1);
            double hgGrau = Math.Max(hg.Sum() / 3, 1);
            for (int k = 0; k < 3; k++)
            {
                // Farbbalance: Anteil des Kanals am Grau des Vordergrunds rückt zu dem des Hintergrunds,
                // die Helligkeit bleibt; Faktor höchstens 20 % von 1 entfernt, damit kein Farbstich entsteht
                double vgAnteil = Math.Max(vg[k], 1) / vgGrau;
                double faktor = rgb ? Math.Max(1 / 1.2, Math.Min(1.2, 1 + anpassungsanteil * (hg[k] / hgGrau - vgAnteil) / vgAnteil)) : 1.0;
                for (int v = 0; v < 256; v++)
                {
                    double wert = belichtung ? 255 * multiplikator * Math.Pow(v / 255.0, gamma) : v * faktor;
                    tabelle[k * 256 + v] = (byte)Math.Max(0, Math.Min(255, (int)(wert + 0.5)));
                }
            }
            return tabelle;
        }

        /// <summary>Hintergrund in Bildgröße (mittig beschnitten, Seitenverhältnis bleibt) mit seinen Kanalmitteln.</summary>
        private byte[] HintergrundFuer(int w, int h, out double[] mittel)
        {
            lock (sperre)
            {
                if (hintergrund == null)
                {
                    throw new InvalidOperationException("Kein Hintergrundbild geladen (Initialisierung fehlt).");
                }
                if (hintergrundPixel == null || hintergrundGroesse != new Size(w, h))
                {
                    double massstab = Math.Max((double)w / hintergrund.Width, (double)h / hintergrund.Height);
                    int qw = Math.Max(1, Math.Min(hintergrund.Width, (int)Math.Round(w / massstab)));
                    int qh = Math.Max(1, Math.Min(hintergrund.Height, (int)Math.Round(h / massstab)));
                    Rectangle ausschnitt = new Rectangle((hintergrund.Width - qw) / 2, (hintergrund.Height - qh) / 2, qw, qh);
                    using (Bitmap skaliert = Zeichnen(hintergrund, ausschnitt, w, h))
                    {
                        hintergrundPixel = Pixel(skaliert);
                    }
                    hintergrundMittel = new double[3];
                    for (int i = 0; i < hintergrundPixel.Length; i += 4)
                    {
                        hintergrundMittel[0] += hintergrundPixel[i];
                        hintergrundMittel[1] += hintergrundPixel[i + 1];
                        hintergrundMittel[2] += hintergrundPixel[i + 2];
                    }
                    for (int k = 0; k < 3; k++)
                    {
                        hintergrundMittel[k] /= (double)w * h;
                    }
                    hintergrundGroesse = new Size(w, h);
                }
                mittel = hintergrundMittel;
                return hintergrundPixel;
            }
        }

        /// <summary>Zeichnet den Ausschnitt der Quelle in eine neue 32-bpp-Bitmap der Größe w x h.</summary>
        private static Bitmap Zeichnen(System.Drawing.Image quelle, Rectangle ausschnitt, int w, int h)
        {
            Bitmap ziel = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(ziel))
            using (ImageAttributes rand = new ImageAttributes())
            {
                // Randpixel wiederholen, damit beim Skalieren kein heller oder durchsichtiger Rand entsteht
                rand.SetWrapMode(WrapMode.TileFlipXY);
                g.CompositingMode = CompositingMode.SourceCopy;
                g.InterpolationMode = ausschnitt.Size == new Size(w, h) ? InterpolationMode.NearestNeighbor : InterpolationMode.Bilinear;
                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.DrawImage(quelle, new Rectangle(0, 0, w, h), ausschnitt.X, ausschnitt.Y, ausschnitt.Width, ausschnitt.Height, GraphicsUnit.Pixel, rand);
            }
            return ziel;
        }

        /// <summary>Pixel als BGRA-Bytes, Zeile für Zeile ohne Lücken.</summary>
        private static byte[] Pixel(System.Drawing.Image bild)
        {
            Bitmap bmp = bild as Bitmap;
            bool kopie = bmp == null || bmp.PixelFormat != PixelFormat.Format32bppArgb;
            if (kopie)
            {
                bmp = Zeichnen(bild, new Rectangle(0, 0, bild.Width, bild.Height), bild.Width, bild.Height);
            }
            try
            {
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] px = new byte[bmp.Width * bmp.Height * 4];
                Marshal.Copy(bd.Scan0, px, 0, px.Length);
                bmp.UnlockBits(bd);
                return px;
            }
            finally
            {
                if (kopie)
                {
                    bmp.Dispose();
                }
            }
        }

        /// <summary>
        /// Lädt ein Bild über eine Kopie im Speicher, damit die Datei nicht gesperrt bleibt; der
        /// Speicherstrom lebt mit der Bitmap (GDI+ liest aus ihm nach).
        /// </summary>
        private static Bitmap Laden(string pfad)
        {
            return new Bitmap(new MemoryStream(File.ReadAllBytes(pfad)));
        }
    }
}

// Stand-in für Emgu CV (Emgu.CV, Emgu.CV.Structure): Emgu CV wird von keiner hier erreichbaren
// Paketquelle angeboten (NuGet meldet NU1101). Enthält nur, was das Programm aufruft; die
// Pixelarbeit läuft über System.Drawing, Dateien werden ganz gelesen und geschrieben (keine Dateisperre).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Emgu.CV.Structure
{
    /// <summary>Graustufen, ein Kanal.</summary>
    public struct Gray
    {
    }

    /// <summary>Farbe mit den Kanälen R, G, B.</summary>
    public struct Rgb
    {
    }

    /// <summary>Farbe mit den Kanälen R, G, B, A.</summary>
    public struct Rgba
    {
    }
}

namespace Emgu.CV
{
    using Emgu.CV.Structure;

    public static class CvInvoke
    {
        /// <summary>Kein OpenCL auf diesen Rechnern.</summary>
        public static bool HaveOpenCL
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Bild mit Pixeldaten als [Zeile, Spalte, Kanal]; TDepth ist in diesem Programm immer byte.
    /// </summary>
    public class Image<TColor, TDepth> : IDisposable where TColor : struct where TDepth : new()
    {
        private byte[,,] daten;

        /// <summary>Leeres Bild, alle Werte 0.</summary>
        public Image(int width, int height)
        {
            if (typeof(TDepth) != typeof(byte))
            {
                throw new NotSupportedException("Nur byte als Farbtiefe wird unterstützt.");
            }
            daten = new byte[height, width, KanaeleVon(typeof(TColor))];
        }

        /// <summary>Kopiert die Pixel der Bitmap (Gray = Helligkeit).</summary>
        public Image(Bitmap bmp) : this(bmp.Width, bmp.Height)
        {
            ausBitmap(bmp);
        }

        /// <summary>Lädt die Datei ganz in den Speicher; die Datei bleibt nicht gesperrt.</summary>
        public Image(string fileName)
        {
            if (typeof(TDepth) != typeof(byte))
            {
                throw new NotSupportedException("Nur byte als Farbtiefe wird unterstützt.");
            }
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileName)))
            using (Bitmap bmp = new Bitmap(ms))
            {
                daten = new byte[bmp.Height, bmp.Width, KanaeleVon(typeof(TColor))];
                ausBitmap(bmp);
            }
        }

        public TDepth[,,] Data
        {
            get { return (TDepth[,,])(object)daten; }
        }

        public int Width
        {
            get { return daten.GetLength(1); }
        }

        public int Height
        {
            get { return daten.GetLength(0); }
        }

        public int NumberOfChannels
        {
            get { return daten.GetLength(2); }
        }

        /// <summary>Neue 32bpp-ARGB-Bitmap (Gray als Grau, Rgb deckend).</summary>
        public Bitmap ToBitmap()
        {
            return zuBitmap(PixelFormat.Format32bppArgb);
        }

        /// <summary>Speichert als PNG (das Programm speichert so die Masken mask0.png, ...).</summary>
        public void Save(string fileName)
        {
            // Ohne Alphakanal als 24 bpp speichern
            PixelFormat pf = NumberOfChannels == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            using (Bitmap bmp = zuBitmap(pf))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        public void Dispose()
        {
        }

        private static int KanaeleVon(Type farbe)
        {
            if (farbe == typeof(Gray))
            {
                return 1;
            }
            if (farbe == typeof(Rgb))
            {
                return 3;
            }
            if (farbe == typeof(Rgba))
            {
                return 4;
            }
            throw new NotSupportedException("Farbtyp " + farbe.Name + " wird nicht unterstützt.");
        }

        /// <summary>Übernimmt die Pixel einer Bitmap gleicher Größe in daten.</summary>
        private void ausBitmap(Bitmap quelle)
        {
            int w = quelle.Width;
            int h = quelle.Height;
            Bitmap bmp = quelle;
            if (quelle.PixelFormat != PixelFormat.Format32bppArgb)
            {
                // Andere Formate (indiziert, 24 bpp, ...) erst nach 32 bpp ARGB umzeichnen
                bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(quelle, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel);
                }
            }
            try
            {
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] zeile = new byte[w * 4];
                int kanaele = NumberOfChannels;
                try
                {
                    for (int y = 0; y < h; y++)
                    {
                        Marshal.Copy(bd.Scan0 + y * bd.Stride, zeile, 0, zeile.Length);
                        for (int x = 0, i = 0; x < w; x++, i += 4)
                        {
                            // Reihenfolge im Speicher: B, G, R, A
                            byte b = zeile[i];
                            byte gr = zeile[i + 1];
                            byte r = zeile[i + 2];
                            if (kanaele == 1)
                            {
                                daten[y, x, 0] = (byte)((299 * r + 587 * gr + 114 * b + 500) / 1000);
                            }
                            else
                            {
                                daten[y, x, 0] = r;
                                daten[y, x, 1] = gr;
                                daten[y, x, 2] = b;
                                if (kanaele == 4)
                                {
                                    daten[y, x, 3] = zeile[i + 3];
                                }
                            }
                        }
                    }
                }
                finally
                {
                    bmp.UnlockBits(bd);
                }
            }
            finally
            {
                if (bmp != quelle)
                {
                    bmp.Dispose();
                }
            }
        }

        /// <summary>Neue Bitmap (32 bpp ARGB oder 24 bpp RGB) aus daten.</summary>
        private Bitmap zuBitmap(PixelFormat pf)
        {
            int w = Width;
            int h = Height;
            int kanaele = NumberOfChannels;
            int bpp = pf == PixelFormat.Format24bppRgb ? 3 : 4;
            Bitmap bmp = new Bitmap(w, h, pf);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, pf);
            byte[] zeile = new byte[w * bpp];
            try
            {
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0, i = 0; x < w; x++, i += bpp)
                    {
                        if (kanaele == 1)
                        {
                            byte v = daten[y, x, 0];
                            zeile[i] = v;
                            zeile[i + 1] = v;
                            zeile[i + 2] = v;
                        }
                        else
                        {
                            zeile[i] = daten[y, x, 2];
                            zeile[i + 1] = daten[y, x, 1];
                            zeile[i + 2] = daten[y, x, 0];
                        }
                        if (bpp == 4)
                        {
                            zeile[i + 3] = kanaele == 4 ? daten[y, x, 3] : (byte)255;
                        }
                    }
                    Marshal.Copy(zeile, 0, bd.Scan0 + y * bd.Stride, zeile.Length);
                }
            }
            finally
            {
                bmp.UnlockBits(bd);
            }
            return bmp;
        }
    }
}

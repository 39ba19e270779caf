/*
 * Finds the transparent areas of a template image, lets the user set which photo goes into each
 * area and where a festival code is drawn, and at run time composes photos beneath the template.
 * The first constructor flood-fills the alpha channel to build a mask, bounding rectangle and tilt
 * angle per area, then shows a preview with one photo-number control per area. btnOK_Click checks
 * the chosen order, writes a thumbnail and passes everything to mainForm.SelectedCollage as
 * VorlageDaten. The second constructor rebuilds the editor from VorlageDaten so that
 * insertPictures can compose, save, print and count a collage. faktor and versatz are set by each
 * preview paint and read by mouse clicks.
 */
using CanonSDKTutorial;
using Emgu.CV;
using Emgu.CV.Structure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CollagenEditor
{
    /// <summary>
    /// Collagen Editor: findet die transparenten Platzhalter einer PNG/TIF Vorlage, lässt Reihenfolge
    /// und Festival Code einstellen und setzt bei jedem Lauf die Fotos in die Vorlage ein.
    /// </summary>
    public partial class frmCollagenEditor : Form
    {
        /// <summary>
        /// Pixel mit kleinerem Alpha gehören zu einem Platzhalter.
        /// </summary>
        private const int alphaSchwelle = 128;

        /// <summary>
        /// Owner used for error logging, SaveXampp, SelectedCollage and the printer and event
        /// counters.
        /// </summary>
        private MainForm mainForm;
        private string vorlagepfad;
        /// <summary>
        /// Template as a 32 bpp ARGB bitmap; its alpha channel defines the areas and its opaque
        /// parts are drawn over the photos.
        /// </summary>
        private Bitmap vorlageBild;
        /// <summary>
        /// Scaled preview, built only by the first constructor; pbVorschau_Paint draws nothing
        /// while this is null.
        /// </summary>
        private Bitmap vorschau;
        /// <summary>
        /// Preview scale and offset from the last paint; stays 0 until the first paint, so
        /// pbVorschau_MouseClick ignores clicks until then.
        /// </summary>
        private float faktor;
        private PointF versatz;
        /// <summary>
        /// One control per area, holding a 1-based photo number.
        /// </summary>
        private NumericUpDown[] nudReihenfolge = new NumericUpDown[0];

        /// <summary>
        /// imgMaskList, rechteck, winkel and reihenfolge are parallel: index k always describes
        /// area k, and reihenfolge[k] is the 0-based photo index for it.
        /// </summary>
        private List<Image<Gray, byte>> imgMaskList = new List<Image<Gray, byte>>();
        private Rectangle[] rechteck = new Rectangle[0];
        private float[] winkel = new float[0];
        private int[] reihenfolge = new int[0];
        private bool festivalCodeFlag;
        private string festivalCode = "";
        private Color schriftColor = Color.Black;
        /// <summary>
        /// Font height in template pixels.
        /// </summary>
        private double schriftSize = 40;
        /// <summary>
        /// Top-left corner of the festival code, in template pixels.
        /// </summary>
        private Point festivalCodePosition;

        /// <summary>
        /// Editor für eine neue Vorlage (button3), wird modal angezeigt.
        /// </summary>
        public frmCollagenEditor(MainForm mainForm, string vorlage, string vorlagepfad)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            this.vorlagepfad = vorlagepfad;
            // The template must be loaded before platzhalterSuchen reads its pixels, and the
            // search must finish before the controls below, whose count is rechteck.Length.
            vorlageBild = bildLaden(vorlage);
            platzhalterSuchen();

            // Festival Code mit den zuletzt gespeicherten Werten vorbelegen
            chkFestivalCode.Checked = Canon.Properties.Settings.Default.FestivalCodeFlag;
            txtFestivalCode.Text = Canon.Properties.Settings.Default.FestivalCode ?? "";
            // Clamps the stored size into 8..400 before assigning it; for example 500 becomes 400.
            nudSchriftgroesse.Value = (decimal)Math.Min(Math.Max(Canon.Properties.Settings.Default.FestivalCodeSize, 8), 400);
            // Copies checkbox, text and size into the fields, so they are set whether or not the
            // assignments above raised the handler.
            festivalCode_Changed(null, EventArgs.Empty);
            schriftColor = Canon.Properties.Settings.Default.FestivalCodeColor;
            btnFarbe.BackColor = schriftColor;
            festivalCodePosition = Canon.Properties.Settings.Default.FestivalCodePosition;
            lblPosition.Text = "Position: " + festivalCodePosition.X + ", " + festivalCodePosition.Y + " (Klick in die Vorschau)";

            // Vorschau: Vorlage verkleinert, Platzhalter hellblau
            float f = Math.Min(1f, Math.Min(900f / vorlageBild.Width, 900f / vorlageBild.Height));
            // Math.Max keeps a very thin template from producing a zero-sized bitmap.
            vorschau = new Bitmap(Math.Max(1, (int)(vorlageBild.Width * f)), Math.Max(1, (int)(vorlageBild.Height * f)));
            using (Graphics g = Graphics.FromImage(vorschau))
            {
                // The light blue background shows through the transparent areas.
                g.Clear(Color.LightSkyBlue);
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImage(vorlageBild, 0, 0, vorschau.Width, vorschau.Height);
            }

            // Pro Platzhalter: Nummer des Fotos
            nudReihenfolge = new NumericUpDown[rechteck.Length];
            for (int k = 0; k < rechteck.Length; k++)
            {
                Label lbl = new Label { Text = "Platzhalter " + (k + 1) + ":  Foto", Location = new Point(6, 8 + k * 30), AutoSize = true };
                // Defaults to the identity order; Maximum equals the number of areas, so every
                // value names an existing photo slot.
                nudReihenfolge[k] = new NumericUpDown { Minimum = 1, Maximum = rechteck.Length, Value = k + 1, Location = new Point(170, 5 + k * 30), Width = 60 };
                // Repaints so the area labels show the new photo number.
                nudReihenfolge[k].ValueChanged += (s, e) => pbVorschau.Invalidate();
                pnlReihenfolge.Controls.Add(lbl);
                pnlReihenfolge.Controls.Add(nudReihenfolge[k]);
            }
            // Without any area there is nothing to save, so OK stays disabled.
            btnOK.Enabled = rechteck.Length > 0;
            lblHinweis.Text = rechteck.Length > 0 ? rechteck.Length + " Platzhalter gefunden." : "Keine transparenten Bereiche in der Vorlage gefunden!";
        }

        /// <summary>
        /// Editor für die Läufe (button1), aus den gespeicherten Einstellungen und Masken; wird nicht angezeigt.
        /// </summary>
        /// <param name="nurCollage">true: nur für insertPictures gebaut</param>
        public frmCollagenEditor(MainForm mainForm, VorlageDaten vorlageDaten, string vorlage, bool nurCollage)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            // Ohne gewählte Vorlage startet die Booth trotzdem; erst eine Collage braucht sie.
            vorlageBild = File.Exists(vorlage) ? bildLaden(vorlage) : null;
            // Missing stored arrays become empty, so the count in insertPictures drops to zero
            // instead of failing.
            imgMaskList = vorlageDaten.imgMaskList ?? new List<Image<Gray, byte>>();
            rechteck = vorlageDaten.rechteck ?? new Rectangle[0];
            winkel = vorlageDaten.winkel ?? new float[0];
            reihenfolge = vorlageDaten.reihenfolge ?? new int[0];
            festivalCodeFlag = vorlageDaten.FestivalCodeFlag;
            festivalCode = vorlageDaten.strFestivalCode ?? "";
            schriftColor = vorlageDaten.schriftColor;
            schriftSize = vorlageDaten.schriftSize;
            festivalCodePosition = vorlageDaten.FestivalCodePosition;
        }

        /// <summary>
        /// Lädt die Vorlage als 32 bpp ARGB Bitmap, ohne die Datei zu sperren.
        /// </summary>
        private static Bitmap bildLaden(string datei)
        {
            // The Emgu image is disposed when the method returns; the caller owns the returned
            // Bitmap.
            using (Image<Rgba, byte> img = new Image<Rgba, byte>(datei))
            {
                return img.ToBitmap();
            }
        }

        /// <summary>
        /// Sucht die zusammenhängenden transparenten Flächen (Flutfüllung) und bestimmt je Fläche Maske,
        /// Rechteck und Winkel. Kleine Flecken werden übergangen.
        /// </summary>
        private void platzhalterSuchen()
        {
            int w = vorlageBild.Width, h = vorlageBild.Height;
            byte[] alpha = new byte[w * h];
            bool[] transparent = new bool[w * h];
            // Rows are copied one at a time via Stride because a row in memory may be longer than
            // w * 4 bytes.
            BitmapData bd = vorlageBild.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] zeile = new byte[w * 4];
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(bd.Scan0 + y * bd.Stride, zeile, 0, zeile.Length);
                for (int x = 0; x < w; x++)
                {
                    // In Format32bppArgb memory each pixel is stored B, G, R, A, so byte 3 is
                    // alpha.
                    alpha[y * w + x] = zeile[x * 4 + 3];
                    // Alpha 127 counts as transparent, 128 does not.
                    transparent[y * w + x] = zeile[x * 4 + 3] < alphaSchwelle;
                }
            }
            vorlageBild.UnlockBits(bd);

            // Ignores areas below 50 pixels or 1/5000 of the image, whichever is larger; for 3000
            // x 2000 that is 1200 pixels.
            int minPixel = Math.Max(50, w * h / 5000);
            // besucht is shared by all fills, so each pixel is enqueued at most once overall,
            // which is why a queue of w * h entries is always large enough.
            bool[] besucht = new bool[w * h];
            int[] schlange = new int[w * h];
            List<Rectangle> rechtecke = new List<Rectangle>();
            List<float> winkelListe = new List<float>();
            for (int start = 0; start < w * h; start++)
            {
                if (!transparent[start] || besucht[start])
                {
                    continue;
                }
                // Flutfüllung (4er Nachbarschaft); schlange[0..ende) sind danach die Pixel der Fläche
                int kopf = 0, ende = 0;
                schlange[ende++] = start;
                besucht[start] = true;
                while (kopf < ende)
                {
                    int p = schlange[kopf++];
                    // The column guards stop left/right neighbours from wrapping into the adjacent
                    // row; p >= w and p < w * (h - 1) guard the top and bottom rows.
                    int px = p % w;
                    if (px > 0 && transparent[p - 1] && !besucht[p - 1]) { besucht[p - 1] = true; schlange[ende++] = p - 1; }
                    if (px < w - 1 && transparent[p + 1] && !besucht[p + 1]) { besucht[p + 1] = true; schlange[ende++] = p + 1; }
                    if (p >= w && transparent[p - w] && !besucht[p - w]) { besucht[p - w] = true; schlange[ende++] = p - w; }
                    if (p < w * (h - 1) && transparent[p + w] && !besucht[p + w]) { besucht[p + w] = true; schlange[ende++] = p + w; }
                }
                // A small area is skipped, but its pixels stay marked as visited, so they are not
                // filled again.
                if (ende < minPixel)
                {
                    continue;
                }

                // Maske, Rechteck und je Zeile linker/rechter Rand für die konvexe Hülle
                Image<Gray, byte> maske = new Image<Gray, byte>(w, h);
                byte[,,] daten = maske.Data;
                int minY = start / w, maxY = minY;
                for (int i = 0; i < ende; i++)
                {
                    maxY = Math.Max(maxY, schlange[i] / w);
                }
                // Sentinels w and -1 mark rows without pixels; such rows are skipped at the check
                // below.
                int[] links = Enumerable.Repeat(w, maxY - minY + 1).ToArray();
                int[] rechts = Enumerable.Repeat(-1, maxY - minY + 1).ToArray();
                for (int i = 0; i < ende; i++)
                {
                    int x = schlange[i] % w, y = schlange[i] / w;
                    daten[y, x, 0] = 255;
                    links[y - minY] = Math.Min(links[y - minY], x);
                    rechts[y - minY] = Math.Max(rechts[y - minY], x);
                }
                List<Point> ecken = new List<Point>();
                for (int y = minY; y <= maxY; y++)
                {
                    if (rechts[y - minY] < 0)
                    {
                        continue;
                    }
                    // Pixelecken, damit ein achsenparalleles Rechteck genau seine Fläche ergibt
                    ecken.Add(new Point(links[y - minY], y));
                    ecken.Add(new Point(links[y - minY], y + 1));
                    ecken.Add(new Point(rechts[y - minY] + 1, y));
                    ecken.Add(new Point(rechts[y - minY] + 1, y + 1));
                }
                int minX = links.Min(), maxX = rechts.Max();

                // Halbtransparente Nachbarpixel (geglättete Kanten) gehören mit zur Maske, damit dort das Foto
                // unter der Vorlage liegt und kein heller Saum bleibt
                for (int i = 0; i < ende; i++)
                {
                    int x0 = schlange[i] % w, y0 = schlange[i] / w;
                    for (int y = Math.Max(0, y0 - 1); y <= Math.Min(h - 1, y0 + 1); y++)
                    {
                        for (int x = Math.Max(0, x0 - 1); x <= Math.Min(w - 1, x0 + 1); x++)
                        {
                            // The daten check stops a pixel from being added twice; transparent
                            // pixels are excluded because they belong to some area's fill.
                            if (alpha[y * w + x] < 255 && !transparent[y * w + x] && daten[y, x, 0] == 0)
                            {
                                daten[y, x, 0] = 255;
                                minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
                                minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
                            }
                        }
                    }
                }
                imgMaskList.Add(maske);
                // Bounds are inclusive, hence the +1 on width and height.
                rechtecke.Add(new Rectangle(minX, minY, maxX - minX + 1, maxY - minY + 1));
                // ende is the pixel count of the core area and serves as its true area.
                winkelListe.Add(winkelBestimmen(ecken, ende));
            }
            rechteck = rechtecke.ToArray();
            winkel = winkelListe.ToArray();
            // Starts with photo k in area k.
            reihenfolge = Enumerable.Range(0, rechteck.Length).ToArray();
        }

        /// <summary>
        /// Winkel des kleinsten umschließenden Rechtecks (konvexe Hülle, je Hüllkante geprüft), in Grad
        /// zwischen -45 und 45 (positiv = im Uhrzeigersinn). 0 für Flächen, die kein Rechteck sind (Kreis, Oval).
        /// </summary>
        private static float winkelBestimmen(List<Point> punkte, int flaeche)
        {
            // Sorting by x, then y, is required by the monotone chain hull built below.
            punkte.Sort((a, b) => a.X != b.X ? a.X.CompareTo(b.X) : a.Y.CompareTo(b.Y));
            List<Point> huelle = new List<Point>();
            // Pass 0 builds the lower chain from left to right and pass 1 the upper chain from
            // right to left; anfang keeps each pass from popping points of the other chain.
            for (int durchgang = 0; durchgang < 2; durchgang++)
            {
                // untere, dann obere Kette (Andrew)
                int anfang = huelle.Count;
                for (int i = 0; i < punkte.Count; i++)
                {
                    Point p = durchgang == 0 ? punkte[i] : punkte[punkte.Count - 1 - i];
                    while (huelle.Count >= anfang + 2)
                    {
                        Point a = huelle[huelle.Count - 2], b = huelle[huelle.Count - 1];
                        // Cross product of (b - a) and (p - a), in long to avoid overflow; only a
                        // strictly positive value keeps b, so collinear points are dropped.
                        if ((long)(b.X - a.X) * (p.Y - a.Y) - (long)(b.Y - a.Y) * (p.X - a.X) > 0)
                        {
                            break;
                        }
                        huelle.RemoveAt(huelle.Count - 1);
                    }
                    huelle.Add(p);
                }
                // The last point of each chain is the first point of the next, so it is removed to
                // avoid a duplicate.
                huelle.RemoveAt(huelle.Count - 1);
            }

            double besteFlaeche = double.MaxValue, besterWinkel = 0;
            // For each hull edge the points are rotated into a frame with u along that edge and v
            // across it, and the area of the resulting bounding box is measured; the smallest box
            // wins.
            for (int i = 0; i < huelle.Count; i++)
            {
                Point a = huelle[i], b = huelle[(i + 1) % huelle.Count];
                double phi = Math.Atan2(b.Y - a.Y, b.X - a.X), c = Math.Cos(phi), s = Math.Sin(phi);
                double minU = double.MaxValue, maxU = double.MinValue, minV = double.MaxValue, maxV = double.MinValue;
                foreach (Point q in huelle)
                {
                    double u = q.X * c + q.Y * s, v = q.Y * c - q.X * s;
                    minU = Math.Min(minU, u); maxU = Math.Max(maxU, u);
                    minV = Math.Min(minV, v); maxV = Math.Max(maxV, v);
                }
                double f = (maxU - minU) * (maxV - minV);
                // The 1e-6 tolerance keeps the first edge on ties: for an axis-aligned 100 x 50
                // rectangle the edges at 0 and 90 degrees both give 5000, and 0 is kept.
                if (f < besteFlaeche - 1e-6)
                {
                    besteFlaeche = f;
                    besterWinkel = phi * 180 / Math.PI;
                }
            }
            // A shape filling under 90 % of its best box counts as no rectangle; a circle fills
            // about 78.5 % of its square and gets 0.
            if (flaeche < 0.9 * besteFlaeche)
            {
                return 0;
            }
            while (besterWinkel > 45) besterWinkel -= 90;
            while (besterWinkel <= -45) besterWinkel += 90;
            return (float)Math.Round(besterWinkel, 2);
        }

        /// <summary>
        /// Setzt die Fotos in die Platzhalter (Foto reihenfolge[k] in Platzhalter k), legt die Vorlage
        /// darüber, speichert die Collage als nächstes picture_NNNN.jpg, kopiert sie in den Web Ordner,
        /// druckt sie und zählt Papier und Event.
        /// </summary>
        public Bitmap insertPictures(List<Image<Rgba, byte>> einzelbilder, int anzahldruck, string presentationPfad)
        {
            Bitmap collage = null;
            try
            {
                int w = vorlageBild.Width, h = vorlageBild.Height;
                // Photo layer in BGRA order, filled with opaque white; pixels outside every mask
                // stay white.
                byte[] fotos = Enumerable.Repeat((byte)255, w * h * 4).ToArray();
                // Taking the smallest of the four lengths keeps inconsistent stored data from
                // indexing past any array.
                int anzahl = Math.Min(Math.Min(rechteck.Length, imgMaskList.Count), Math.Min(winkel.Length, reihenfolge.Length));
                for (int k = 0; k < anzahl; k++)
                {
                    Rectangle r = rechteck[k];
                    byte[,,] maske = imgMaskList[k].Data;
                    int n = reihenfolge[k];
                    // Fehlende Fotos oder Masken, die nicht zur Vorlage passen, werden übergangen
                    if (n < 0 || n >= einzelbilder.Count || r.Width < 1 || r.Height < 1 || r.Right > Math.Min(w, maske.GetLength(1)) || r.Bottom > Math.Min(h, maske.GetLength(0)) || r.X < 0 || r.Y < 0)
                    {
                        continue;
                    }
                    // Seiten und Mitte des gedrehten Platzhalters: Ausdehnung der Maske entlang der gedrehten Achsen
                    double rad = winkel[k] * Math.PI / 180, c = Math.Cos(rad), s = Math.Sin(rad);
                    double minU = double.MaxValue, maxU = double.MinValue, minV = double.MaxValue, maxV = double.MinValue;
                    for (int y = r.Y; y < r.Bottom; y++)
                    {
                        for (int x = r.X; x < r.Right; x++)
                        {
                            if (maske[y, x, 0] > 127)
                            {
                                // Projects the centre of each mask pixel onto axes rotated by the
                                // area's angle; the extents give the tilted area's sides and
                                // centre.
                                double u = (x + 0.5) * c + (y + 0.5) * s, v = (y + 0.5) * c - (x + 0.5) * s;
                                minU = Math.Min(minU, u); maxU = Math.Max(maxU, u);
                                minV = Math.Min(minV, v); maxV = Math.Max(maxV, v);
                            }
                        }
                    }
                    // minU still above maxU means no mask pixel was found.
                    if (minU > maxU)
                    {
                        continue;
                    }
                    // +1 für die Pixelbreite, +2 Rand gegen Lücken an den Kanten
                    float bw = (float)(maxU - minU) + 3, bh = (float)(maxV - minV) + 3;
                    double mu = (minU + maxU) / 2, mv = (minV + maxV) / 2;
                    // Rotates the centre back into image coordinates (x = u c - v s, y = u s + v
                    // c) and makes it relative to r, because lage only covers the rectangle.
                    float mx = (float)(mu * c - mv * s) - r.X, my = (float)(mu * s + mv * c) - r.Y;

                    using (Bitmap foto = einzelbilder[n].ToBitmap())
                    using (Bitmap lage = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics g = Graphics.FromImage(lage))
                        using (ImageAttributes attr = new ImageAttributes())
                        {
                            // Mirrored tiling makes the interpolation at the photo's edges sample
                            // photo pixels instead of empty space.
                            attr.SetWrapMode(WrapMode.TileFlipXY);
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            // Ausschnitt mit dem Seitenverhältnis des Platzhalters: füllen und zuschneiden
                            float fw = foto.Width, fh = foto.Height;
                            // Crops the centre of the photo to the area's aspect ratio: a 6000 x
                            // 4000 photo in a 102 x 102 area uses a 4000 x 4000 source starting at
                            // x = 1000.
                            RectangleF quelle = fw / fh > bw / bh
                                ? new RectangleF((fw - fh * bw / bh) / 2, 0, fh * bw / bh, fh)
                                : new RectangleF(0, (fh - fw * bh / bw) / 2, fw, fw * bh / bw);
                            // Ecken oben links, oben rechts, unten links, um die Mitte gedreht
                            PointF[] ziel = new PointF[3];
                            // DrawImage maps the source onto the parallelogram given by the
                            // upper-left, upper-right and lower-left points, so rotating these
                            // three corners about (mx, my) tilts the photo.
                            float[,] ecke = { { -bw / 2, -bh / 2 }, { bw / 2, -bh / 2 }, { -bw / 2, bh / 2 } };
                            for (int i = 0; i < 3; i++)
                            {
                                ziel[i] = new PointF(mx + (float)(ecke[i, 0] * c - ecke[i, 1] * s), my + (float)(ecke[i, 0] * s + ecke[i, 1] * c));
                            }
                            g.DrawImage(foto, ziel, quelle, GraphicsUnit.Pixel, attr);
                        }
                        // Nur die Pixel der Maske übernehmen
                        BitmapData bd = lage.LockBits(new Rectangle(0, 0, r.Width, r.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                        byte[] zeile = new byte[r.Width * 4];
                        for (int y = 0; y < r.Height; y++)
                        {
                            Marshal.Copy(bd.Scan0 + y * bd.Stride, zeile, 0, zeile.Length);
                            for (int x = 0; x < r.Width; x++)
                            {
                                // Only pixels inside the mask are copied into the photo layer at
                                // their absolute position; everything else the drawn photo covers
                                // is dropped.
                                if (maske[r.Y + y, r.X + x, 0] > 127)
                                {
                                    Buffer.BlockCopy(zeile, x * 4, fotos, ((r.Y + y) * w + r.X + x) * 4, 4);
                                }
                            }
                        }
                        lage.UnlockBits(bd);
                    }
                }

                using (Bitmap fotoEbene = new Bitmap(w, h, PixelFormat.Format32bppArgb))
                {
                    BitmapData bd = fotoEbene.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int y = 0; y < h; y++)
                    {
                        // Copied row by row because the bitmap's Stride may differ from w * 4.
                        Marshal.Copy(fotos, y * w * 4, bd.Scan0 + y * bd.Stride, w * 4);
                    }
                    fotoEbene.UnlockBits(bd);

                    // Vorlage über die Fotos: ihre deckenden Teile verdecken die Fotos
                    collage = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                    using (Graphics g = Graphics.FromImage(collage))
                    {
                        g.Clear(Color.White);
                        // Source and target sizes are equal, so nearest neighbour gives a 1:1 copy
                        // without resampling.
                        g.InterpolationMode = InterpolationMode.NearestNeighbor;
                        g.DrawImage(fotoEbene, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel);
                        // The template's alpha decides what shows through; semi-transparent edge
                        // pixels blend with photo pixels because those pixels were added to the
                        // masks.
                        g.DrawImage(vorlageBild, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel);
                        if (festivalCodeFlag)
                        {
                            // Factor 1 and no offset draw the code directly in template pixels.
                            festivalCodeZeichnen(g, 1, PointF.Empty);
                        }
                    }
                }

                // Nächste Nummer wie ShowPresentation/letztesBildAnzeigen: höchste + 1, vierstellig, sonst picture_0000
                int naechste = 0;
                // The number is the highest existing one plus 1: picture_0007.jpg and
                // picture_0012.jpg lead to picture_0013.jpg, and an empty folder to
                // picture_0000.jpg.
                foreach (string datei in Directory.GetFiles(presentationPfad, "picture_*.jpg"))
                {
                    int nummer;
                    // Substring(8) drops the 8-character prefix picture_; names without a number
                    // after it are ignored.
                    if (int.TryParse(Path.GetFileNameWithoutExtension(datei).Substring(8), out nummer))
                    {
                        naechste = Math.Max(naechste, nummer + 1);
                    }
                }
                // D4 sets a minimum width, so numbers above 9999 get five digits.
                string pictureName = "picture_" + naechste.ToString("D4") + ".jpg";
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(i => i.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters parameter = new EncoderParameters(1))
                {
                    parameter.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                    collage.Save(Path.Combine(presentationPfad, pictureName), jpeg, parameter);
                }
                // Hands only the file name, not the full path, to mainForm.
                mainForm.SaveXampp(pictureName);

                // Drucken nur, wenn der ganze Auftrag auf das restliche Papier passt
                if (anzahldruck > 0 && (mainForm.countprinter - anzahldruck) >= 0)
                {
                    try
                    {
                        PrintDocument printDocument = new PrintDocument();
                        printDocument.PrintController = new StandardPrintController();
                        printDocument.PrinterSettings.Copies = (short)anzahldruck;
                        Bitmap druckbild = collage;
                        // Scales the collage to fit the margin bounds, keeping its aspect ratio
                        // and aligning it top-left: 3000 x 2000 in 700 x 1000 gives f of about
                        // 0.233, so roughly 700 x 467.
                        printDocument.PrintPage += (s, e) =>
                        {
                            Rectangle rand = e.MarginBounds;
                            float f = Math.Min((float)rand.Width / druckbild.Width, (float)rand.Height / druckbild.Height);
                            e.Graphics.DrawImage(druckbild, rand.X, rand.Y, druckbild.Width * f, druckbild.Height * f);
                        };
                        printDocument.Print();
                        // The paper counter drops only after Print returned without an exception;
                        // a print failure is logged and the run still counts the event.
                        mainForm.countprinter = mainForm.countprinter - anzahldruck;
                    }
                    catch (Exception ex)
                    {
                        mainForm.ErrorLog(ex);
                    }
                }
                // The event counter rises whether or not anything was printed, and both counters
                // are saved to the settings.
                mainForm.countevent = mainForm.countevent + 1;
                Canon.Properties.Settings.Default.cPrinter = mainForm.countprinter;
                Canon.Properties.Settings.Default.cEvent = mainForm.countevent;
                Canon.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                mainForm.ErrorLog(ex);
            }
            // If composition failed before collage was set, a copy of the template is returned; a
            // failure after that point still returns the composed collage.
            return collage ?? new Bitmap(vorlageBild);
        }

        /// <summary>
        /// Zeichnet den Festival Code; faktor und versatz rechnen Vorlagen- in Zielkoordinaten um.
        /// </summary>
        private void festivalCodeZeichnen(Graphics g, float faktor, PointF versatz)
        {
            // The pixel-based font size is scaled by faktor and held at least 1, since a Font
            // needs a positive size.
            using (Font schrift = new Font(FontFamily.GenericSansSerif, Math.Max(1f, (float)schriftSize * faktor), GraphicsUnit.Pixel))
            using (SolidBrush pinsel = new SolidBrush(schriftColor))
            {
                g.DrawString(festivalCode, schrift, pinsel, versatz.X + festivalCodePosition.X * faktor, versatz.Y + festivalCodePosition.Y * faktor);
            }
        }

        private void pbVorschau_Paint(object sender, PaintEventArgs e)
        {
            if (vorschau == null)
            {
                return;
            }
            // Fits the template into the picture box and centres it: a 600 x 400 box and a 3000 x
            // 2000 template give faktor 0.2 and offset (0, 0).
            faktor = Math.Min((float)pbVorschau.Width / vorlageBild.Width, (float)pbVorschau.Height / vorlageBild.Height);
            versatz = new PointF((pbVorschau.Width - vorlageBild.Width * faktor) / 2, (pbVorschau.Height - vorlageBild.Height * faktor) / 2);
            e.Graphics.DrawImage(vorschau, versatz.X, versatz.Y, vorlageBild.Width * faktor, vorlageBild.Height * faktor);
            using (Font schrift = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            using (StringFormat mitte = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int k = 0; k < rechteck.Length; k++)
                {
                    // Each area's rectangle is mapped with the same scale and offset as the
                    // preview image.
                    RectangleF r = new RectangleF(versatz.X + rechteck[k].X * faktor, versatz.Y + rechteck[k].Y * faktor, rechteck[k].Width * faktor, rechteck[k].Height * faktor);
                    e.Graphics.DrawRectangle(Pens.Blue, r.X, r.Y, r.Width, r.Height);
                    // Shows area number, chosen photo number and detected angle at the centre of
                    // each area.
                    e.Graphics.DrawString("Platzhalter " + (k + 1) + "\r\nFoto " + nudReihenfolge[k].Value + "\r\n" + winkel[k] + "°", schrift, Brushes.Navy, r, mitte);
                }
            }
            if (festivalCodeFlag)
            {
                festivalCodeZeichnen(e.Graphics, faktor, versatz);
            }
        }

        private void pbVorschau_MouseClick(object sender, MouseEventArgs e)
        {
            // Ignores clicks before the first paint has set the scale.
            if (faktor <= 0)
            {
                return;
            }
            // Inverts the preview mapping and clamps the result into the template: a click at
            // (150, 100) with faktor 0.2 and no offset gives (750, 500).
            festivalCodePosition = new Point(
                Math.Min(Math.Max((int)((e.X - versatz.X) / faktor), 0), vorlageBild.Width - 1),
                Math.Min(Math.Max((int)((e.Y - versatz.Y) / faktor), 0), vorlageBild.Height - 1));
            lblPosition.Text = "Position: " + festivalCodePosition.X + ", " + festivalCodePosition.Y + " (Klick in die Vorschau)";
            pbVorschau.Invalidate();
        }

        private void festivalCode_Changed(object sender, EventArgs e)
        {
            // Copies the control values into the fields used by the preview and by btnOK_Click.
            festivalCodeFlag = chkFestivalCode.Checked;
            festivalCode = txtFestivalCode.Text;
            schriftSize = (double)nudSchriftgroesse.Value;
            pbVorschau.Invalidate();
        }

        private void btnFarbe_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current colour; a cancelled dialog keeps it unchanged.
            colorDialog1.Color = schriftColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                schriftColor = colorDialog1.Color;
                btnFarbe.BackColor = schriftColor;
                pbVorschau.Invalidate();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the 1-based control values into 0-based photo indices.
                int[] neueReihenfolge = nudReihenfolge.Select(n => (int)n.Value - 1).ToArray();
                // Rejects repeated photo numbers; with values between 1 and the number of areas
                // and no repeats, the order assigns each photo exactly once.
                if (neueReihenfolge.Distinct().Count() != neueReihenfolge.Length)
                {
                    MessageBox.Show("Jedes Foto darf nur in einem Platzhalter vorkommen!", "Reihenfolge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                reihenfolge = neueReihenfolge;

                // Thumbnail: kleines JPEG der Vorlage, Platzhalter hellgrau
                string thumbfile = vorlagepfad + "Thumbnail.jpg";
                // Fits the thumbnail into 300 x 300 and, unlike the preview, also enlarges: 150 x
                // 100 gives f = 2 and 300 x 200.
                float f = Math.Min(300f / vorlageBild.Width, 300f / vorlageBild.Height);
                using (Bitmap thumb = new Bitmap(Math.Max(1, (int)(vorlageBild.Width * f)), Math.Max(1, (int)(vorlageBild.Height * f)), PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(thumb))
                    {
                        // Light grey shows through the transparent areas of the template.
                        g.Clear(Color.LightGray);
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(vorlageBild, 0, 0, thumb.Width, thumb.Height);
                    }
                    thumb.Save(thumbfile, ImageFormat.Jpeg);
                }

                // Hands masks, rectangles, angles, order and festival code settings to mainForm,
                // which later builds the run-time editor from them.
                mainForm.SelectedCollage(thumbfile, new VorlageDaten(imgMaskList, rechteck, winkel, reihenfolge, festivalCodeFlag,
                                                                     festivalCode, schriftColor, schriftSize, festivalCodePosition));
                // The modal caller sees OK only after the data was handed over; any exception
                // before this leaves the dialog open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                mainForm.ErrorLog(ex);
                MessageBox.Show("Die Vorlage konnte nicht gespeichert werden.\r\n" + ex.Message);
            }
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            // Closes without handing anything to mainForm.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

// Schlichter Stand-in für PowerPoint (Microsoft.Office.Interop.PowerPoint, Microsoft.Office.Core):
// PowerPoint ist ein Host-Programm, das diese Rechner nicht haben (kein Office, kein COM).
// Nur die Mitglieder, die button3_Click und ShowPresentation aufrufen. Was er tut:
// - Open liest die Foliengröße aus der Vorlage (eine .potx ist ein Zip, ppt/presentation.xml hält
//   sldSz in EMU, 12700 EMU je Punkt), sonst PowerPoints Standard 720 x 540 pt. Folie 1 ist weiß.
// - AddPicture legt das Bild auf die Folie (der Inhalt wird sofort eingelesen, wie eingebettet).
//   Das Programm gibt keine Größe (0) an: der Stand-in legt die Bilder der Reihe nach in ein Raster
//   über die ganze Folie, jedes in seinem Seitenverhältnis eingepasst.
// - Export schreibt die Folie als JPEG in der verlangten Pixelgröße, Bilder auf Weiß.
// - PrintOut druckt die Folien From..To über System.Drawing.Printing auf dem Standarddrucker mit
//   der verlangten Anzahl Kopien; er kehrt immer erst nach der Übergabe zurück.
// - Jede Folie hat ihren Übergang; Slides.Range gibt den Übergang der genannten Folien zurück.
// - SlideShowSettings.Run zeigt die Folien ab Folie 1 in einem randlosen Fenster über den ganzen
//   Bildschirm (eigener Thread). Eine Folie mit AdvanceOnTime msoTrue geht nach AdvanceTime
//   Sekunden weiter; die erste, die nicht weitergeht (oder die letzte), bleibt stehen, bis
//   _Presentation.Close das Fenster schließt; Application.Quit schließt alles. StartingSlide und
//   EndingSlide werden nur gemerkt: ohne RangeType läuft die Präsentation über alle Folien.
// PrintOptions werden nur gemerkt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSlideLayout
    {
        ppLayoutCustom = 32
    }

    public enum PpEntryEffect
    {
        ppEffectNone = 0
    }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();

        /// <summary>Die zuletzt geöffnete, noch offene Präsentation.</summary>
        public _Presentation ActivePresentation
        {
            get { return Presentations.offene.Last(); }
        }

        /// <summary>Schließt alle offenen Präsentationen samt Bildschirmpräsentation.</summary>
        public void Quit()
        {
            foreach (_Presentation praesentation in Presentations.offene.ToArray())
            {
                praesentation.Close();
            }
        }
    }

    public class Presentations
    {
        internal readonly List<_Presentation> offene = new List<_Presentation>();

        /// <summary>Öffnet die Vorlage als unbenannte Kopie; die Datei selbst bleibt unverändert.</summary>
        public _Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            float breite = 720;
            float hoehe = 540;
            using (FileStream datei = File.OpenRead(FileName))
            {
                try
                {
                    using (ZipArchive zip = new ZipArchive(datei))
                    {
                        ZipArchiveEntry eintrag = zip.GetEntry("ppt/presentation.xml");
                        if (eintrag != null)
                        {
                            using (Stream xml = eintrag.Open())
                            {
                                XNamespace p = "http://schemas.openxmlformats.org/presentationml/2006/main";
                                XElement sldSz = XDocument.Load(xml).Descendants(p + "sldSz").FirstOrDefault();
                                if (sldSz != null)
                                {
                                    breite = (long)sldSz.Attribute("cx") / 12700f;
                                    hoehe = (long)sldSz.Attribute("cy") / 12700f;
                                }
                            }
                        }
                    }
                }
                catch (InvalidDataException)
                {
                    // Kein Zip (etwa eine alte .pot): PowerPoints Standardgröße.
                }
            }
            _Presentation praesentation = new _Presentation(this, new PageSetup(breite, hoehe));
            offene.Add(praesentation);
            return praesentation;
        }
    }

    public class _Presentation
    {
        private readonly Presentations besitzer;

        internal _Presentation(Presentations besitzer, PageSetup seite)
        {
            this.besitzer = besitzer;
            PageSetup = seite;
            Slides = new Slides(seite);
            SlideShowSettings = new SlideShowSettings(this);
        }

        public Slides Slides { get; }

        public PageSetup PageSetup { get; }

        public PrintOptions PrintOptions { get; } = new PrintOptions();

        public SlideShowSettings SlideShowSettings { get; }

        /// <summary>Druckt die Folien From bis To (ab 1) mit Copies Kopien auf dem Standarddrucker.</summary>
        public void PrintOut(int From, int To, string PrintToFile, int Copies, MsoTriState Collate)
        {
            int folie = From;
            using (PrintDocument druck = new PrintDocument())
            {
                // Ohne Statusfenster, denn der Aufrufer läuft oft nicht im UI-Thread.
                druck.PrintController = new StandardPrintController();
                druck.DocumentName = "Folie " + From;
                druck.PrinterSettings.Copies = (short)Copies;
                druck.PrinterSettings.Collate = Collate == MsoTriState.msoTrue;
                druck.DefaultPageSettings.Landscape = PageSetup.SlideWidth > PageSetup.SlideHeight;
                druck.PrintPage += (sender, e) =>
                {
                    _Slide seite = Slides[folie];
                    seite.Zeichnen(e.Graphics, seite.Einpassen(e.MarginBounds));
                    folie++;
                    e.HasMorePages = folie <= To;
                };
                druck.Print();
            }
        }

        /// <summary>Schließt die Präsentation und ihre Bildschirmpräsentation.</summary>
        public void Close()
        {
            SlideShowSettings.Beenden();
            besitzer.offene.Remove(this);
        }
    }

    public class PageSetup
    {
        internal PageSetup(float breite, float hoehe)
        {
            SlideWidth = breite;
            SlideHeight = hoehe;
        }

        /// <summary>Breite der Folie in Punkt.</summary>
        public float SlideWidth { get; }

        /// <summary>Höhe der Folie in Punkt.</summary>
        public float SlideHeight { get; }
    }

    public class PrintOptions
    {
        public MsoTriState PrintInBackground { get; set; } = MsoTriState.msoTrue;
    }

    public class Slides
    {
        private readonly List<_Slide> folien = new List<_Slide>();
        private readonly PageSetup seite;

        internal Slides(PageSetup seite)
        {
            this.seite = seite;
            // Folie 1 der Vorlage, weiß.
            folien.Add(new _Slide(seite));
        }

        /// <summary>Folie nach Nummer, ab 1.</summary>
        public _Slide this[int index] => folien[index - 1];

        /// <summary>Fügt an Stelle Index (ab 1) eine leere Folie ein.</summary>
        public _Slide Add(int Index, PpSlideLayout Layout)
        {
            _Slide folie = new _Slide(seite);
            folien.Insert(Index - 1, folie);
            return folie;
        }

        /// <summary>Anzahl der Folien.</summary>
        internal int Count => folien.Count;

        /// <summary>Die Folien mit den Nummern Index (ab 1); sie teilen sich danach den Übergang der ersten.</summary>
        public SlideRange Range(int[] Index)
        {
            SlideShowTransition uebergang = this[Index[0]].SlideShowTransition;
            foreach (int nummer in Index)
            {
                this[nummer].SlideShowTransition = uebergang;
            }
            return new SlideRange(uebergang);
        }
    }

    public class SlideRange
    {
        internal SlideRange(SlideShowTransition uebergang)
        {
            SlideShowTransition = uebergang;
        }

        public SlideShowTransition SlideShowTransition { get; }
    }

    public class SlideShowTransition
    {
        public MsoTriState AdvanceOnTime { get; set; } = MsoTriState.msoFalse;

        public float AdvanceTime { get; set; }

        public PpEntryEffect EntryEffect { get; set; } = PpEntryEffect.ppEffectNone;
    }

    public class Shapes
    {
        internal readonly List<byte[]> bilder = new List<byte[]>();

        /// <summary>Legt das Bild aus FileName ins Raster der Folie (siehe Kopf der Datei).</summary>
        public void AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            bilder.Add(File.ReadAllBytes(FileName));
        }
    }

    public class _Slide
    {
        private readonly PageSetup seite;

        internal _Slide(PageSetup seite)
        {
            this.seite = seite;
        }

        public Shapes Shapes { get; } = new Shapes();

        internal SlideShowTransition SlideShowTransition { get; set; } = new SlideShowTransition();

        /// <summary>Schreibt die Folie als JPEG von ScaleWidth x ScaleHeight Pixeln.</summary>
        public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
        {
            using (Bitmap bild = new Bitmap(ScaleWidth, ScaleHeight))
            {
                using (Graphics g = Graphics.FromImage(bild))
                {
                    Zeichnen(g, new RectangleF(0, 0, ScaleWidth, ScaleHeight));
                }
                bild.Save(FileName, ImageFormat.Jpeg);
            }
        }

        /// <summary>Das größte Rechteck im Seitenverhältnis der Folie, mittig in rahmen.</summary>
        internal RectangleF Einpassen(RectangleF rahmen)
        {
            return Einpassen(new SizeF(seite.SlideWidth, seite.SlideHeight), rahmen);
        }

        private static RectangleF Einpassen(SizeF groesse, RectangleF rahmen)
        {
            float faktor = Math.Min(rahmen.Width / groesse.Width, rahmen.Height / groesse.Height);
            float breite = groesse.Width * faktor;
            float hoehe = groesse.Height * faktor;
            return new RectangleF(rahmen.X + (rahmen.Width - breite) / 2, rahmen.Y + (rahmen.Height - hoehe) / 2, breite, hoehe);
        }

        /// <summary>Zeichnet die Folie (weiß, darauf die Bilder der Reihe nach) in ziel.</summary>
        internal void Zeichnen(Graphics g, RectangleF ziel)
        {
            g.FillRectangle(Brushes.White, ziel);
            float sx = ziel.Width / seite.SlideWidth;
            float sy = ziel.Height / seite.SlideHeight;
            List<Image> bilder = Shapes.bilder.Select(b => Image.FromStream(new MemoryStream(b))).ToList();
            try
            {
                // Raster: die Spaltenzahl, bei der das erste Bild am größten wird; 10 pt Rand um jedes Bild.
                int spalten = 1;
                if (bilder.Count > 0)
                {
                    SizeF erstes = bilder[0].Size;
                    spalten = Enumerable.Range(1, bilder.Count).OrderByDescending(s => Math.Min(seite.SlideWidth / s / erstes.Width, seite.SlideHeight / ((bilder.Count + s - 1) / s) / erstes.Height)).First();
                }
                int zeilen = Math.Max(1, (bilder.Count + spalten - 1) / spalten);
                float zellBreite = seite.SlideWidth / spalten;
                float zellHoehe = seite.SlideHeight / zeilen;
                for (int i = 0; i < bilder.Count; i++)
                {
                    RectangleF zelle = new RectangleF((i % spalten) * zellBreite, (i / spalten) * zellHoehe, zellBreite, zellHoehe);
                    zelle.Inflate(-10, -10);
                    RectangleF lage = Einpassen(bilder[i].Size, zelle);
                    g.DrawImage(bilder[i], ziel.X + lage.X * sx, ziel.Y + lage.Y * sy, lage.Width * sx, lage.Height * sy);
                }
            }
            finally
            {
                bilder.ForEach(b => b.Dispose());
            }
        }
    }

    public class SlideShowSettings
    {
        private readonly _Presentation praesentation;
        private Form fenster;

        internal SlideShowSettings(_Presentation praesentation)
        {
            this.praesentation = praesentation;
        }

        public int StartingSlide { get; set; } = 1;

        public int EndingSlide { get; set; } = 1;

        /// <summary>Zeigt die Folien ab Folie 1 randlos über den ganzen Bildschirm, bis Close (siehe Kopf der Datei).</summary>
        public void Run()
        {
            Beenden();
            Slides folien = praesentation.Slides;
            Rectangle schirm = Screen.PrimaryScreen.Bounds;
            // Eigener Thread mit eigener Nachrichtenschleife: das Fenster zeichnet sich auch,
            // während der Aufrufer wartet (ShowPresentation schläft 6 s).
            ManualResetEvent gezeigt = new ManualResetEvent(false);
            Thread schau = new Thread(() =>
            {
                Form f = new Form();
                f.FormBorderStyle = FormBorderStyle.None;
                f.StartPosition = FormStartPosition.Manual;
                f.Bounds = schirm;
                f.TopMost = true;
                f.ShowInTaskbar = false;
                f.BackColor = Color.Black;
                f.BackgroundImageLayout = ImageLayout.None;
                System.Windows.Forms.Timer weiter = new System.Windows.Forms.Timer();
                int nummer = 0;
                Action naechste = () =>
                {
                    weiter.Stop();
                    nummer++;
                    _Slide folie = folien[nummer];
                    Bitmap bild = new Bitmap(schirm.Width, schirm.Height);
                    using (Graphics g = Graphics.FromImage(bild))
                    {
                        g.Clear(Color.Black);
                        folie.Zeichnen(g, folie.Einpassen(new RectangleF(0, 0, schirm.Width, schirm.Height)));
                    }
                    Image altes = f.BackgroundImage;
                    f.BackgroundImage = bild;
                    altes?.Dispose();
                    if (folie.SlideShowTransition.AdvanceOnTime == MsoTriState.msoTrue && nummer < folien.Count)
                    {
                        weiter.Interval = Math.Max(1, (int)(folie.SlideShowTransition.AdvanceTime * 1000));
                        weiter.Start();
                    }
                };
                weiter.Tick += (sender, e) => naechste();
                naechste();
                f.Shown += (sender, e) => gezeigt.Set();
                fenster = f;
                System.Windows.Forms.Application.Run(f);
                weiter.Dispose();
                f.BackgroundImage?.Dispose();
            });
            schau.SetApartmentState(ApartmentState.STA);
            schau.IsBackground = true;
            schau.Start();
            gezeigt.WaitOne(10000);
        }

        internal void Beenden()
        {
            Form f = fenster;
            fenster = null;
            if (f != null && f.IsHandleCreated)
            {
                f.Invoke((MethodInvoker)f.Close);
            }
        }
    }
}

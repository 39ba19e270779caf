/*
 * Declares the abstract base for chroma keying, which subclasses implement for setup, for full and
 * lite keying of live frames given as Emgu CV RGB images or System.Drawing images, and for keying
 * a picture read from a file path.
 */
using Emgu.CV;
using Emgu.CV.Structure;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ChromaKey
{
    public abstract class AbstractChromaKey
    {
        protected AbstractChromaKey() {
        }
        public abstract void Initialisierung();
        public abstract Bitmap LiveViewKeying(Image<Rgb, Byte> img);
        public abstract Bitmap LiveViewKeying(System.Drawing.Image img);
        public abstract Bitmap LiveViewKeyingLite(Image<Rgb, Byte> img);
        public abstract Bitmap LiveViewKeyingLite(System.Drawing.Image img);
        /// <summary>
        /// Returns nothing, so any keyed result must be stored or written by the subclass.
        /// </summary>
        public abstract void PictureKeying(string pfadEingangsbild);
    }
}

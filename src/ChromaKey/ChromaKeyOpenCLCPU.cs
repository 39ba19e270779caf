namespace ChromaKey
{
    /// <summary>
    /// Ausweich-Keyer für Rechner ohne OpenCL (CvInvoke.HaveOpenCL ist false): dieselben Schritte wie
    /// ChromaKeyOpenCL, auf dem Prozessor gerechnet. Parameter wie dort.
    /// </summary>
    public class ChromaKeyOpenCLCPU : ChromaKeyOpenCL
    {
        public ChromaKeyOpenCLCPU(string neuerHintergrund, bool RGBfarbanpassungsflag, bool Belichtungfarbanpassungsflag, bool farbanpassungsflag, int gammawert, float multiplikator, bool pyrdownflag, double anpassungsanteil)
            : base(neuerHintergrund, RGBfarbanpassungsflag, Belichtungfarbanpassungsflag, farbanpassungsflag, gammawert, multiplikator, pyrdownflag, anpassungsanteil)
        {
        }
    }
}

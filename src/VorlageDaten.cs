using Emgu.CV;
using Emgu.CV.Structure;
using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Klasse für Informationen zur Vorlagen Erstellung
/// </summary>
public class VorlageDaten
{

    /// <summary>
    /// Liste mit allen vorhandenen Masken
    /// </summary>
    public List<Image<Gray, Byte>> imgMaskList { get; set; }

    /// <summary>
    /// Rechtecke der Platzhalter
    /// </summary>
    public Rectangle[] rechteck { get; }

    /// <summary>
    /// Winkel der Platzhalter
    /// </summary>
    public float[] winkel { get; }

    /// <summary>
    /// Reihenfolge der Fotos in den Platzhaltern
    /// </summary>
    public int[] reihenfolge { get; }

    /// <summary>
    /// Gibt an, ob der Festival Code genutzt werden soll
    /// </summary>
    public bool FestivalCodeFlag { get; }

    /// <summary>
    /// Festival Code
    /// </summary>
    public string strFestivalCode { get; }

    /// <summary>
    /// Farbe der Schrift
    /// </summary>
    public Color schriftColor { get; }

    /// <summary>
    /// Größe der Schrift
    /// </summary>
    public double schriftSize { get; }

    /// <summary>
    /// Position der Schrift
    /// </summary>
    public Point FestivalCodePosition { get; }

    /// <summary>
    /// Konstruktor
    /// </summary>
    public VorlageDaten()
    {

    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="rechteck">Rechtecke der Platzhalter</param>
    /// <param name="winkel">Winkel der Platzhalter</param>
    /// <param name="reihenfolge">Reihenfolge der Fotos in den Platzhaltern</param>
    /// <param name="FestivalCodeFlag">Gibt an, ob der Festival Code genutzt wird</param>
    /// <param name="FestivalCode">Festival Code</param>
    /// <param name="schriftColor">Farbe der Schrift</param>
    /// <param name="FestivalCodeSize">Größe der Schrift</param>
    /// <param name="FestivalCodePosition">Position der Schrift</param>
    public VorlageDaten(Rectangle[] rechteck , float[] winkel , int[] reihenfolge, bool FestivalCodeFlag,
                        string FestivalCode, Color schriftColor , double FestivalCodeSize , Point FestivalCodePosition)
    {
        // The arrays are stored by reference, not copied, so later changes to their elements by
        // the caller show through here. Neither their lengths nor null is checked. The masks list
        // stays null in this constructor.
        this.rechteck = rechteck;
        this.winkel = winkel;
        this.reihenfolge = reihenfolge;
        this.FestivalCodeFlag = FestivalCodeFlag;
        this.strFestivalCode = FestivalCode;
        this.schriftColor = schriftColor;
        this.schriftSize = FestivalCodeSize;
        this.FestivalCodePosition = FestivalCodePosition;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="imgMaskList">Liste mit allen vorhandenen Masken</param>
    /// <param name="rechteck">Rechtecke der Platzhalter</param>
    /// <param name="winkel">Winkel der Platzhalter</param>
    /// <param name="reihenfolge">Reihenfolge der Fotos in den Platzhaltern</param>
    /// <param name="FestivalCodeFlag">Gibt an, ob der Festival Code genutzt wird</param>
    /// <param name="FestivalCode">Festival Code</param>
    /// <param name="schriftColor">Farbe der Schrift</param>
    /// <param name="FestivalCodeSize">Größe der Schrift</param>
    /// <param name="FestivalCodePosition">Position der Schrift</param>
    public VorlageDaten(List<Image<Gray, Byte>> imgMaskList, Rectangle[] rechteck, float[] winkel, int[] reihenfolge, bool FestivalCodeFlag,
                        string FestivalCode, Color schriftColor, double FestivalCodeSize, Point FestivalCodePosition)
    {
        // The masks list is shared with the caller, not copied. This class never disposes the mask
        // images, so the caller keeps that ownership.
        this.imgMaskList = imgMaskList;
        this.rechteck = rechteck;
        this.winkel = winkel;
        this.reihenfolge = reihenfolge;
        this.FestivalCodeFlag = FestivalCodeFlag;
        this.strFestivalCode = FestivalCode;
        this.schriftColor = schriftColor;
        this.schriftSize = FestivalCodeSize;
        this.FestivalCodePosition = FestivalCodePosition;
    }

    /// <summary>
    /// Liefert die Objekt Instanz zurück
    /// </summary>
    /// <returns>Objekt Instanz</returns>
    public VorlageDaten getVorlageDaten()
    {
        // Returns this same instance, not a copy, so changes made through the result, such as to
        // the masks list or array elements, affect this object.
        return this;
    }

}

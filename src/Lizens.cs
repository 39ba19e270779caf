using System;

/// <summary>
/// Klasse für Funktion des Lizens Servers
/// </summary>
public class Lizens
{

    /// <summary>
    /// Gibt an, ob die Anfrage erfolgreich war
    /// </summary>
    public bool success { get; set; }

    /// <summary>
    /// The class has only settable properties and an empty constructor, so a JSON deserializer can
    /// fill it. Fields missing from the answer keep their defaults: 0, false, null, or
    /// DateTime.MinValue for the dates.
    /// </summary>
    public string data { get; set; }

    /// <summary>
    /// Nothing in this class reads or sets Path. It is only a settable string like the other
    /// members.
    /// </summary>
    public string Path { get; set; }

    /// <summary>
    /// ID der Lizens
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// ID der Order
    /// </summary>
    public int orderId { get; set; }

    /// <summary>
    /// ID des Produkts
    /// </summary>
    public int productId { get; set; }

    /// <summary>
    /// ID des Benutzers
    /// </summary>
    public int userId { get; set; }

    /// <summary>
    /// Tatsächlicher Lizens Key
    /// </summary>
    public string licenseKey { get; set; }

    /// <summary>
    /// Ablaufdatum der Lizens
    /// </summary>
    public DateTime expiresAt { get; set; }

    /// <summary>
    /// ID der erlaubten Valid
    /// </summary>
    public int validFor { get; set; }

    /// <summary>
    /// ID der Source
    /// </summary>
    public int source { get; set; }

    /// <summary>
    /// ID des Status
    /// </summary>
    public int status { get; set; }

    /// <summary>
    /// Anzahl der aktivierungen
    /// </summary>
    public int timesActivated { get; set; }

    /// <summary>
    /// Anzahl der maximalen aktivierungen
    /// </summary>
    public int timesActivatedMax { get; set; }

    /// <summary>
    /// Aktivierungs Datum der Lizens
    /// </summary>
    public DateTime createdAt { get; set; }

    /// <summary>
    /// ID des benutzers der die Lizens aktiviert hat
    /// </summary>
    public int createdBy { get; set; }

    /// <summary>
    /// Aktualisierungs Datum der Lizens
    /// </summary>
    public DateTime updatedAt { get; set; }

    /// <summary>
    /// ID des Benutzers der die Lizens aktualisiert hat
    /// </summary>
    public int updatedBy { get; set; }

    /// <summary>
    /// Konstruktor
    /// </summary>
    public Lizens()
    {

    }

}

using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Canon.Properties;
using Newtonsoft.Json;

/// <summary>
/// Prüft den Lizenz Key beim Lizenz Server und schaltet Vollversion oder Free Version frei
/// </summary>
public class Registrierung
{
    private CanonSDKTutorial.MainForm mainForm;

    /// <summary>
    /// Längste Wartezeit auf den Lizenz Server, damit der Start nicht hängt
    /// </summary>
    private static readonly TimeSpan wartezeit = TimeSpan.FromSeconds(3);

    /// <summary>
    /// Konstruktor
    /// </summary>
    public Registrierung(CanonSDKTutorial.MainForm mainForm)
    {
        this.mainForm = mainForm;
    }

    /// <summary>
    /// Prüft beim Start den gespeicherten Key und stellt die Version ein
    /// </summary>
    public void checkLicenseOnLoad()
    {
        string grund;
        Lizens lizenz = lizenzPruefen(Settings.Default.Key, out grund);
        versionEinstellen(lizenz, grund);
    }

    /// <summary>
    /// Prüft einen eingegebenen Key; nur ein vom Server bestätigter Key wird gespeichert
    /// </summary>
    public bool registrieren(string key)
    {
        key = (key ?? "").Trim();
        string grund;
        Lizens lizenz = lizenzPruefen(key, out grund);
        if (lizenz == null)
        {
            // Bei Ablehnung bleibt die bisherige Version und der bisherige Key
            MessageBox.Show("Die Lizenz wurde nicht freigeschaltet.\r\n" + grund, "Registrierung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
        Settings.Default.Key = key;
        versionEinstellen(lizenz, grund);
        MessageBox.Show("Die Vollversion wurde freigeschaltet.\r\nGültig bis " + lizenz.expiresAt.ToLocalTime().ToShortDateString(), "Registrierung erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return true;
    }

    /// <summary>
    /// Fragt den Lizenz Server; gibt die Lizenz nur zurück, wenn sie gilt, sonst null und den Grund
    /// </summary>
    private Lizens lizenzPruefen(string key, out string grund)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            grund = "Kein Lizenz Key hinterlegt";
            return null;
        }

        string antwort;
        try
        {
            string server = Settings.Default.LizenzServer ?? "";
            string adresse = server + (server.Contains("?") ? "&" : "?") + "licenseKey=" + Uri.EscapeDataString(key);
            // Außerhalb des UI Kontexts warten, sonst blockiert .Result den UI Thread
            Task<string> anfrage = Task.Run(() => anfrageSenden(adresse));
            if (!anfrage.Wait(wartezeit + TimeSpan.FromSeconds(1)))
            {
                grund = "Lizenz Server antwortet nicht";
                return null;
            }
            antwort = anfrage.Result;
        }
        catch (Exception)
        {
            grund = "Lizenz Server nicht erreichbar";
            return null;
        }

        Lizens lizenz;
        try
        {
            lizenz = JsonConvert.DeserializeObject<Lizens>(antwort);
        }
        catch (Exception)
        {
            lizenz = null;
        }
        if (lizenz == null)
        {
            grund = "Ungültige Antwort vom Lizenz Server";
            return null;
        }

        // Die Lizenz gilt nur mit Erfolg, demselben Key und einem Ablaufdatum in der Zukunft
        if (!lizenz.success)
        {
            grund = string.IsNullOrEmpty(lizenz.data) ? "Lizenz abgelehnt" : lizenz.data;
            return null;
        }
        if (!string.Equals(lizenz.licenseKey, key, StringComparison.Ordinal))
        {
            grund = "Lizenz gehört zu einem anderen Key";
            return null;
        }
        if (lizenz.expiresAt.ToUniversalTime() <= DateTime.UtcNow)
        {
            grund = "Lizenz abgelaufen";
            return null;
        }
        grund = "";
        return lizenz;
    }

    /// <summary>
    /// Sendet die Anfrage und liefert den Text der Antwort
    /// </summary>
    private static async Task<string> anfrageSenden(string adresse)
    {
        using (HttpClient client = new HttpClient())
        {
            client.Timeout = wartezeit;
            using (HttpResponseMessage response = await client.GetAsync(adresse).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }

    /// <summary>
    /// Vollversion mit gültiger Lizenz, sonst Free Version
    /// </summary>
    private void versionEinstellen(Lizens lizenz, string grund)
    {
        bool voll = lizenz != null;
        try
        {
            mainForm.watermark = !voll;
            mainForm.groupBox8.Enabled = voll;
            mainForm.GreenscreenSwitch.Enabled = voll;
            mainForm.label20.Enabled = voll;
            mainForm.CustomCheckBox1.Enabled = voll;
            mainForm.label22.Enabled = voll;
            if (voll)
            {
                mainForm.label25.Text = "Vollversion";
                mainForm.label26.Text = "gültig bis " + lizenz.expiresAt.ToLocalTime().ToShortDateString();
                mainForm.pbStatusVersion.Image = mainForm.hakengruen;
                Settings.Default.Deadline = lizenz.expiresAt;
            }
            else
            {
                mainForm.GreenscreenSwitch.Checked = false;
                mainForm.label25.Text = "Free Version";
                mainForm.label26.Text = grund + " - Free Version mit Wasserzeichen, ohne Greenscreen";
                mainForm.pbStatusVersion.Image = mainForm.hakenrot;
            }
            Settings.Default.Full = voll;
            Settings.Default.Save();
        }
        catch (Exception ex)
        {
            mainForm.watermark = !voll;
            mainForm.ErrorLog(ex);
        }
    }
}

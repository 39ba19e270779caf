// Stand-in für die Siticone-Steuerelemente (Siticone.UI.WinForms): das Paket wird von keiner hier
// erreichbaren Paketquelle angeboten (NuGet meldet NU1101). Beide sind schlichte CheckBoxen mit
// Checked und CheckedChanged.
using System.Windows.Forms;

namespace Siticone.UI.WinForms
{
    /// <summary>Umschalter (Green Screen an/aus).</summary>
    public class SiticoneWinToggleSwith : CheckBox
    {
    }

    /// <summary>Ankreuzfeld (Hintergrund behalten).</summary>
    public class SiticoneCustomCheckBox : CheckBox
    {
    }
}

//------------------------------------------------------------------------------
// Benutzereinstellungen des Programms; jeder Wert wird im Benutzerprofil gespeichert.
// Pfade sind relativ zum Arbeitsordner (dem Ausgabeordner der exe).
//------------------------------------------------------------------------------

namespace Canon.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateSettings {
            get {
                return ((bool)(this["UpdateSettings"]));
            }
            set {
                this["UpdateSettings"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int cPrinter {
            get {
                return ((int)(this["cPrinter"]));
            }
            set {
                this["cPrinter"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cEvent {
            get {
                return ((int)(this["cEvent"]));
            }
            set {
                this["cEvent"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int resetToner {
            get {
                return ((int)(this["resetToner"]));
            }
            set {
                this["resetToner"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TempBilder/")]
        public string speicherpfad {
            get {
                return ((string)(this["speicherpfad"]));
            }
            set {
                this["speicherpfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string vorlage {
            get {
                return ((string)(this["vorlage"]));
            }
            set {
                this["vorlage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string vorlagepfad {
            get {
                return ((string)(this["vorlagepfad"]));
            }
            set {
                this["vorlagepfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string thumbfile {
            get {
                return ((string)(this["thumbfile"]));
            }
            set {
                this["thumbfile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string neuerHintergrund {
            get {
                return ((string)(this["neuerHintergrund"]));
            }
            set {
                this["neuerHintergrund"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string wallpaper {
            get {
                return ((string)(this["wallpaper"]));
            }
            set {
                this["wallpaper"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string berechnung {
            get {
                return ((string)(this["berechnung"]));
            }
            set {
                this["berechnung"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Collagen/")]
        public string presentationipfad {
            get {
                return ((string)(this["presentationipfad"]));
            }
            set {
                this["presentationipfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fehlerlogs/")]
        public string errorlogspfad {
            get {
                return ((string)(this["errorlogspfad"]));
            }
            set {
                this["errorlogspfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Einzelbilder/")]
        public string einzelbilderpfad {
            get {
                return ((string)(this["einzelbilderpfad"]));
            }
            set {
                this["einzelbilderpfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool countdownImg {
            get {
                return ((bool)(this["countdownImg"]));
            }
            set {
                this["countdownImg"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownpfad {
            get {
                return ((string)(this["countdownpfad"]));
            }
            set {
                this["countdownpfad"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color countdownColor {
            get {
                return ((global::System.Drawing.Color)(this["countdownColor"]));
            }
            set {
                this["countdownColor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int anzahlAusdrucke {
            get {
                return ((int)(this["anzahlAusdrucke"]));
            }
            set {
                this["anzahlAusdrucke"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int anzBilder {
            get {
                return ((int)(this["anzBilder"]));
            }
            set {
                this["anzBilder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xampp/htdocs/")]
        public string xamppImages {
            get {
                return ((string)(this["xamppImages"]));
            }
            set {
                this["xamppImages"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xampp/")]
        public string apachepath {
            get {
                return ((string)(this["apachepath"]));
            }
            set {
                this["apachepath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool farbanpassungsflag {
            get {
                return ((bool)(this["farbanpassungsflag"]));
            }
            set {
                this["farbanpassungsflag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RGBfarbanpassungsflag {
            get {
                return ((bool)(this["RGBfarbanpassungsflag"]));
            }
            set {
                this["RGBfarbanpassungsflag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Belichtungfarbanpassungsflag {
            get {
                return ((bool)(this["Belichtungfarbanpassungsflag"]));
            }
            set {
                this["Belichtungfarbanpassungsflag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool pyrdownflag {
            get {
                return ((bool)(this["pyrdownflag"]));
            }
            set {
                this["pyrdownflag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownImg1 {
            get {
                return ((string)(this["countdownImg1"]));
            }
            set {
                this["countdownImg1"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownImg2 {
            get {
                return ((string)(this["countdownImg2"]));
            }
            set {
                this["countdownImg2"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownImg3 {
            get {
                return ((string)(this["countdownImg3"]));
            }
            set {
                this["countdownImg3"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownImg4 {
            get {
                return ((string)(this["countdownImg4"]));
            }
            set {
                this["countdownImg4"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string countdownImg5 {
            get {
                return ((string)(this["countdownImg5"]));
            }
            set {
                this["countdownImg5"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string buzzerNormalImg {
            get {
                return ((string)(this["buzzerNormalImg"]));
            }
            set {
                this["buzzerNormalImg"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string buzzerPressedImg {
            get {
                return ((string)(this["buzzerPressedImg"]));
            }
            set {
                this["buzzerPressedImg"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int bildschirm {
            get {
                return ((int)(this["bildschirm"]));
            }
            set {
                this["bildschirm"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string buzzerTaste {
            get {
                return ((string)(this["buzzerTaste"]));
            }
            set {
                this["buzzerTaste"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfRectangle />")]
        public global::System.Drawing.Rectangle[] rechteck {
            get {
                return ((global::System.Drawing.Rectangle[])(this["rechteck"]));
            }
            set {
                this["rechteck"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfFloat />")]
        public float[] winkel {
            get {
                return ((float[])(this["winkel"]));
            }
            set {
                this["winkel"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ArrayOfInt />")]
        public int[] reihenfolge {
            get {
                return ((int[])(this["reihenfolge"]));
            }
            set {
                this["reihenfolge"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FestivalCodeFlag {
            get {
                return ((bool)(this["FestivalCodeFlag"]));
            }
            set {
                this["FestivalCodeFlag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FestivalCode {
            get {
                return ((string)(this["FestivalCode"]));
            }
            set {
                this["FestivalCode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color FestivalCodeColor {
            get {
                return ((global::System.Drawing.Color)(this["FestivalCodeColor"]));
            }
            set {
                this["FestivalCodeColor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public double FestivalCodeSize {
            get {
                return ((double)(this["FestivalCodeSize"]));
            }
            set {
                this["FestivalCodeSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point FestivalCodePosition {
            get {
                return ((global::System.Drawing.Point)(this["FestivalCodePosition"]));
            }
            set {
                this["FestivalCodePosition"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PowerPointCollageFlag {
            get {
                return ((bool)(this["PowerPointCollageFlag"]));
            }
            set {
                this["PowerPointCollageFlag"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Key {
            get {
                return ((string)(this["Key"]));
            }
            set {
                this["Key"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Full {
            get {
                return ((bool)(this["Full"]));
            }
            set {
                this["Full"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime Deadline {
            get {
                return ((global::System.DateTime)(this["Deadline"]));
            }
            set {
                this["Deadline"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Free")]
        public string Version {
            get {
                return ((string)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime UpgradeDate {
            get {
                return ((global::System.DateTime)(this["UpgradeDate"]));
            }
            set {
                this["UpgradeDate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime InstallationsDatum {
            get {
                return ((global::System.DateTime)(this["InstallationsDatum"]));
            }
            set {
                this["InstallationsDatum"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AssemblyVersion {
            get {
                return ((string)(this["AssemblyVersion"]));
            }
            set {
                this["AssemblyVersion"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:8089/")]
        public string LizenzServer {
            get {
                return ((string)(this["LizenzServer"]));
            }
            set {
                this["LizenzServer"] = value;
            }
        }
    }
}

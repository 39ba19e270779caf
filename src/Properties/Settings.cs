namespace Canon.Properties {

    internal sealed partial class Settings {

        public Settings() {
            // Mono schreibt beim Speichern nur geänderte Werte; alle anderen landen leer in der
            // user.config und kommen beim nächsten Start als 0 oder "" zurück. Darum wird vor dem
            // Speichern jeder Wert einmal gesetzt.
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}

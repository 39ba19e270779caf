using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Canon.Properties;
using CanonSDKTutorial;

// Ein UI-Thread und gemeinsame Einstellungen: die Tests laufen nacheinander.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Canon.Tests
{
    /// <summary>
    /// Test-Umgebung: Arbeitsordner wie neben der exe, Einstellungen mit vorhandenen Bildern (damit der
    /// Konstruktor keine Hinweise zeigt) und ein einziger UI-Thread, auf dem die MainForm läuft.
    /// HOME zeigt beim Testbefehl auf einen leeren Ordner, die Einstellungen bleiben so getrennt.
    /// </summary>
    public static class Umgebung
    {
        public static readonly string Ordner = Path.GetDirectoryName(typeof(Umgebung).Assembly.Location);
        public static readonly string Hintergrund = Path.Combine(Ordner, "Greenscreen Hintergründe", "initBackground.jpeg");
        private static readonly Control anker;

        static Umgebung()
        {
            Environment.CurrentDirectory = Ordner;
            foreach (string ordner in new[] { "TempBilder", "Collagen", "Einzelbilder", "Fehlerlogs", "xampp/htdocs" })
            {
                Directory.CreateDirectory(ordner);
            }
            Settings.Default.wallpaper = Hintergrund;
            Settings.Default.berechnung = Hintergrund;
            Settings.Default.buzzerNormalImg = Hintergrund;
            Settings.Default.buzzerPressedImg = Hintergrund;
            Settings.Default.Save();

            Control erzeugt = null;
            var bereit = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                erzeugt = new Control();
                erzeugt.CreateControl();
                bereit.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bereit.Wait();
            anker = erzeugt;
        }

        /// <summary>Führt die Aktion auf dem UI-Thread aus.</summary>
        public static void Ui(Action aktion)
        {
            anker.Invoke(aktion);
        }

        public static T Ui<T>(Func<T> funktion)
        {
            return (T)anker.Invoke(funktion);
        }

        /// <summary>Baut und zeigt die MainForm wie Program.Main, auf dem UI-Thread.</summary>
        public static MainForm StarteMainForm()
        {
            return Ui(() =>
            {
                var form = new MainForm();
                form.Show();
                return form;
            });
        }

        public static void Schliesse(Form form)
        {
            Ui(() => form.Close());
        }

        /// <summary>Liest ein (auch privates) Feld.</summary>
        public static T Feld<T>(object objekt, string name)
        {
            return (T)objekt.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(objekt);
        }

        public static void SetzeFeld(object objekt, string name, object wert)
        {
            objekt.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(objekt, wert);
        }

        /// <summary>Ruft eine (auch private) Methode auf dem UI-Thread auf, etwa einen Eventhandler.</summary>
        public static object Rufe(object objekt, string name, params object[] argumente)
        {
            MethodInfo methode = objekt.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Ui(() => methode.Invoke(objekt, argumente));
        }

        /// <summary>
        /// Ruft eine Methode auf, die ein Meldungsfenster zeigt: schließt es und gibt seinen Text zurück
        /// (null, wenn keins erschien).
        /// </summary>
        public static string RufeMitMeldung(object objekt, string name, params object[] argumente)
        {
            MethodInfo methode = objekt.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            IAsyncResult aufruf = anker.BeginInvoke(new Action(() => methode.Invoke(objekt, argumente)));
            string meldung = SchliesseMeldung(5000);
            anker.EndInvoke(aufruf);
            return meldung;
        }

        /// <summary>Wartet, bis die Bedingung gilt; false nach Ablauf der Zeit.</summary>
        public static bool Warte(Func<bool> bedingung, int millisekunden)
        {
            DateTime ende = DateTime.Now.AddMilliseconds(millisekunden);
            while (DateTime.Now < ende)
            {
                if (bedingung())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return bedingung();
        }

        /// <summary>
        /// Schließt das nächste Meldungsfenster (MessageBox), sobald es offen ist, und gibt seinen Text
        /// zurück; null, wenn keins erschien.
        /// </summary>
        public static string SchliesseMeldung(int millisekunden)
        {
            Form meldung = null;
            Warte(() => (meldung = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox")))) != null, millisekunden);
            if (meldung == null)
            {
                return null;
            }
            string text = Ui(() => string.Join(" ", meldung.Controls.Cast<Control>().Select(c => c.Text)) + " " + meldung.Text);
            Ui(() => meldung.Close());
            return text;
        }
    }
}

/*
 * Keeps the main window's filter choices and two XML layout configurations in static fields shared
 * across the application. PobierzUstawienia fills them from the application settings and from the
 * two XML files, falling back to defaults when a file is missing or reads as null.
 * ZapiszUstawienia writes them back to the same places. KonfiguracjaMain and
 * KonfiguracjaKompletacji stay null until PobierzUstawienia or a Zaladuj method runs, so one of
 * those must come before anything reads them. DopiszUruchomienie and CzyDemoAktywne each reload
 * the state first, which replaces any unsaved changes in these fields.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace zenrilor.dodatki.gt
{
    public static class UstawieniaUI
    {
        /// <summary>
        /// Filter defaults used until PobierzUstawienia overwrites them from the application
        /// settings.
        /// </summary>
        public static Status Status = Status.Wszystkie;
        public static Priorytet Priorytet = Priorytet.Wszystkie;
        public static string Operator = "";
        public static int Dok_NieStarszeNiz = 30;

        public static string Numer = "";
        public static string NumerDokPow = "";
        public static string Kontrahent = "";
        public static string UwagiKomplementacji = "";
        public static KonfiguracjaMainUI KonfiguracjaMain = null;
        public static KonfiguracjaKompletacjaUI KonfiguracjaKompletacji = null;
        /// <summary>
        /// Loads the state, adds one to RdmCount and saves. Any failure is discarded, and in that
        /// case the count does not go up.
        /// </summary>
        public static void DopiszUruchomienie()
        {
            try
            {
                PobierzUstawienia();
                KonfiguracjaMain.RdmCount++;
                ZapiszUstawienia();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns false once the stored RdmCount has reached 10, for example after ten counted
        /// runs. If loading fails, it returns true.
        /// </summary>
        public static bool CzyDemoAktywne()
        {
            try
            {
                PobierzUstawienia();
                if (KonfiguracjaMain.RdmCount >= 10)
                {
                    return false;
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Replaces both XML configurations with defaults and saves them, together with the current
        /// filter values.
        /// </summary>
        public static void NaprawPlikiUstawien()
        {
            ZaladujDomyslnaKonfiguracjeMainUI();
            ZaladujDomyslnaKonfiguracjeKompletacjaUI();
            UstawieniaUI.ZapiszUstawienia();
        }
        public static void PobierzUstawienia()
        {
            try
            {
                var status = Properties.Settings.Default.Status;
                // FirstOrDefault gives null when the stored value matches no entry;
                // ZapiszUstawienia later stores such a null as Wszystkie.
                UstawieniaUI.Status = Status.ListaFiltrowania().Where(s => s.Wartosc == status).FirstOrDefault();

                var prior = Properties.Settings.Default.Priorytet;
                UstawieniaUI.Priorytet = Priorytet.ListaFiltrowania().Where(p => p.Wartosc == prior).FirstOrDefault();

                UstawieniaUI.Dok_NieStarszeNiz = Properties.Settings.Default.UI_DokNiestarszeNiz;
            }
            catch (Exception)
            {
            }

            // The XML reads are outside the try block, so an error from an unreadable file reaches
            // the caller. DopiszUruchomienie and CzyDemoAktywne discard such errors.
            if (System.IO.File.Exists(UstawieniaGlobalne.PlikUstawienMainUI))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(KonfiguracjaMainUI));
                using (FileStream fs = new FileStream(UstawieniaGlobalne.PlikUstawienMainUI, FileMode.Open))
                {
                    KonfiguracjaMain = (KonfiguracjaMainUI)serializer.Deserialize(fs);
                    // Falls back to the default layout if deserialization yields null.
                    if (KonfiguracjaMain == null)
                    {
                        ZaladujDomyslnaKonfiguracjeMainUI();
                    }
                }
            }
            else
            {
                ZaladujDomyslnaKonfiguracjeMainUI();
            }

            if (System.IO.File.Exists(UstawieniaGlobalne.PlikUstawienKompletacjiUI))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(KonfiguracjaKompletacjaUI));
                using (FileStream fs = new FileStream(UstawieniaGlobalne.PlikUstawienKompletacjiUI, FileMode.Open))
                {
                    KonfiguracjaKompletacji = (KonfiguracjaKompletacjaUI)serializer.Deserialize(fs);
                    if (KonfiguracjaKompletacji == null)
                    {
                        ZaladujDomyslnaKonfiguracjeKompletacjaUI();
                    }
                }
            }
            else
            {
                ZaladujDomyslnaKonfiguracjeKompletacjaUI();
            }
        }

        public static void ZapiszUstawienia()
        {
            try
            {
                // A null filter is replaced with Wszystkie before its value is read, so 999 is
                // stored.
                if (Status == null) Status = Status.Wszystkie;
                Properties.Settings.Default.Status = Status.Wartosc;
                if (Priorytet == null) Priorytet = Priorytet.Wszystkie;
                Properties.Settings.Default.Priorytet = Priorytet.Wartosc;
                Properties.Settings.Default.UI_DokNiestarszeNiz = Dok_NieStarszeNiz;
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
            }

            XmlSerializer Oms = new XmlSerializer(typeof(zenrilor.dodatki.gt.Klasy.KonfiguracjaMainUI));
            // Creates the settings folder if it is missing; FileMode.Create then replaces any
            // existing file.
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(UstawieniaGlobalne.PlikUstawienMainUI));
            using (FileStream fs = new FileStream(UstawieniaGlobalne.PlikUstawienMainUI, FileMode.Create))
            {
                Oms.Serialize(fs, KonfiguracjaMain);
            }

            XmlSerializer Oms2 = new XmlSerializer(typeof(zenrilor.dodatki.gt.Klasy.KonfiguracjaKompletacjaUI));
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(UstawieniaGlobalne.PlikUstawienKompletacjiUI));
            using (FileStream fs = new FileStream(UstawieniaGlobalne.PlikUstawienKompletacjiUI, FileMode.Create))
            {
                Oms2.Serialize(fs, KonfiguracjaKompletacji);
            }
        }
        /// <summary>
        /// Builds a new configuration with the default columns and documents. It changes nothing on
        /// disk until ZapiszUstawienia runs.
        /// </summary>
        public static void ZaladujDomyslnaKonfiguracjeMainUI()
        {
            KonfiguracjaMain = new KonfiguracjaMainUI();
            KonfiguracjaMain.KolumnyMainForm = KolumnaMainUI.Domyslne();
            KonfiguracjaMain.DokumentyMainForm = DokumentInfoUI.Domyslne();
        }
        /// <summary>
        /// Builds a new picking-window configuration with the default columns only.
        /// </summary>
        public static void ZaladujDomyslnaKonfiguracjeKompletacjaUI()
        {
            KonfiguracjaKompletacji = new KonfiguracjaKompletacjaUI();
            KonfiguracjaKompletacji.KolumnyForm = KolumnaKompletacjaUI.Domyslne();
        }
    }
}

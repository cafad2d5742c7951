/*
 * Holds the full-screen view's filter and display options as static fields, so the whole
 * application shares one copy. PobierzUstawienia copies them from Properties.Settings.Default, and
 * ZapiszUstawienia writes them back and saves, so until the first load the fields keep their
 * initializers. Status and Priorytet are stored in settings as their Wartosc number and turned
 * back into objects by searching each type's ListaFiltrowania list.
 */
using System.Linq;

namespace zenrilor.dodatki.gt
{
    public class UstawieniaFullScreen
    {
        public static bool Dok_WZ = false;
        public static bool Dok_PZ = false;
        public static bool Dok_RW = false;
        public static bool Dok_PW = false;
        public static bool Dok_MM = false;
        public static bool Dok_ZK = false;

        /// <summary>
        /// These initializer values hold only until PobierzUstawienia runs, because loading
        /// overwrites them.
        /// </summary>
        public static Status Status = Status.Wszystkie;
        public static Priorytet Priorytet = Priorytet.Wszystkie;
        public static string Operator = "";
        /// <summary>
        /// Has no initializer, so it stays null until PobierzUstawienia assigns it.
        /// </summary>
        public static string Magazyn;
        public static int Dok_NieStarszeNiz = 30;

        /// <summary>
        /// These four fields are never read or written by PobierzUstawienia or ZapiszUstawienia, so
        /// their values last only while the process runs.
        /// </summary>
        public static string Numer = ""; 
        public static string NumerDokPow = ""; 
        public static string Kontrahent = "";
        public static string UwagiKomplementacji = "";
        public static bool UkryjPrzycikPriorytety = false;

        public static int AutoRefresh = 30;

        public static void PobierzUstawienia()
        {
            Dok_WZ =                Properties.Settings.Default.FullScreen_WZ;
            Dok_PZ =                Properties.Settings.Default.FullScreen_PZ;
            Dok_RW =                Properties.Settings.Default.FullScreen_RW;
            Dok_PW =                Properties.Settings.Default.FullScreen_PW;
            Dok_MM =                Properties.Settings.Default.FullScreen_MM;
            Dok_ZK =                Properties.Settings.Default.FullScreen_ZK;
            Dok_NieStarszeNiz =     Properties.Settings.Default.FullScreen_DokIleDni;
            Magazyn =               Properties.Settings.Default.FullScreen_Magazyn;
            int statID =            Properties.Settings.Default.FullScreen_Status;
            // Picks the first list entry whose Wartosc equals the stored number; if none matches,
            // FirstOrDefault yields the type's default value instead of throwing.
            var o_stat =            from s in zenrilor.dodatki.gt.Status.ListaFiltrowania() where (s.Wartosc == statID) select s;
            Status =                o_stat.FirstOrDefault();
            int priorID =           Properties.Settings.Default.FullScreen_Priorytet;
            var o_prior =           from p in zenrilor.dodatki.gt.Priorytet.ListaFiltrowania() where (p.Wartosc == priorID) select p;
            Priorytet =             o_prior.FirstOrDefault();
            Operator =              Properties.Settings.Default.FullScreen_Operator;
            UkryjPrzycikPriorytety= Properties.Settings.Default.FullScreen_UkryjZmienPriorytet;
            AutoRefresh =           Properties.Settings.Default.FullScreen_AutoRefresh;
        }

        public static void ZapiszUstawienia()
        {
            // Assigning to Settings.Default changes only the in-memory copy; the Save call at the
            // end persists all of these values together.
            Properties.Settings.Default.FullScreen_WZ =                   Dok_WZ;
            Properties.Settings.Default.FullScreen_PZ =                   Dok_PZ;
            Properties.Settings.Default.FullScreen_RW =                   Dok_RW;
            Properties.Settings.Default.FullScreen_PW =                   Dok_PW;
            Properties.Settings.Default.FullScreen_MM =                   Dok_MM;
            Properties.Settings.Default.FullScreen_ZK =                    Dok_ZK;
            Properties.Settings.Default.FullScreen_DokIleDni =            Dok_NieStarszeNiz;
            Properties.Settings.Default.FullScreen_Magazyn =              Magazyn;
            // Stores only the numeric Wartosc, the same key PobierzUstawienia matches against
            // ListaFiltrowania when reloading.
            Properties.Settings.Default.FullScreen_Status =               Status.Wartosc;
            Properties.Settings.Default.FullScreen_Priorytet =            Priorytet.Wartosc;
            Properties.Settings.Default.FullScreen_Operator =             Operator;
            Properties.Settings.Default.FullScreen_UkryjZmienPriorytet =  UkryjPrzycikPriorytety;
            Properties.Settings.Default.FullScreen_AutoRefresh =          AutoRefresh;
            Properties.Settings.Default.Save();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using zenrilor.dodatki.gt;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zenrilor.Tests
{
    /// <summary>The ERP database of the stand-in, for the data each test writes.</summary>
    static class Erp
    {
        public const string Polaczenie = "Data Source=127.0.0.1,14333;Initial Catalog=ERP;User ID=sa;Password=zenrilor;Encrypt=false";
        static int nastepnyId = 1000 + (int)(DateTime.Now.Ticks % 100000) * 10;

        public static int NowyId() => ++nastepnyId;

        public static DataTable Zapytaj(string sql, params object[] wartosci)
        {
            var t = new DataTable();
            using (var c = new SqlConnection(Polaczenie))
            using (var cmd = new SqlCommand(sql, c))
            {
                for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
                c.Open();
                using (var r = cmd.ExecuteReader()) t.Load(r);
            }
            return t;
        }

        public static object Wartosc(string sql, params object[] wartosci)
        {
            var t = Zapytaj(sql, wartosci);
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        public static void Wykonaj(string sql, params object[] wartosci) => Zapytaj(sql, wartosci);

        /// <summary>A product with a primary barcode equal to its symbol's digits; returns its id.</summary>
        public static int Towar(string nazwa, int rodzaj = 1, decimal cena = 0, string kod = null, string symbolDostawcy = null)
        {
            int id = NowyId();
            Wykonaj(@"INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_DostSymbol, tw_JednMiary, tw_CenaZakupu)
                VALUES (@p0, @p1, @p2, @p3, @p4, 'szt.', @p5)", id, rodzaj, "S" + id, nazwa + " " + id, symbolDostawcy, cena);
            if (kod != null) Wykonaj("INSERT INTO tw_KodKreskowy (kk_IdTowar, kk_Kod, kk_Podstawowy) VALUES (@p0, @p1, @p2)", id, kod, true);
            return id;
        }

        /// <summary>Makes the ERP session anew for this operator, as the start does.</summary>
        public static void Sesja(string operatorNazwa = "Szef")
        {
            var conn = new ADODB.Connection();
            conn.Open(zenrilor.dodatki.gt.Properties.Settings.Default.PolaczenieERP);
            SGTHelper.UstawHelper(new InsERT.Subiekt(conn, operatorNazwa), conn);
        }

        /// <summary>A document of the given type, warehouse and recipient, dated days ago; lines are (product id, quantity, delivery code).</summary>
        public static (int Id, string Numer) Dokument(int typ, int dniTemu = 0, int mag = 1, object odbiorca = null, object kategoria = null,
            string uwagi = null, decimal brutto = 0, string nrOryg = null, int status = 0, params (int Towar, decimal Ilosc, string Dostawa)[] pozycje)
        {
            int id = NowyId();
            string numer = "T" + typ + " " + id + "/" + DateTime.Today.Year;
            Wykonaj(@"INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_MagId, dok_OdbiorcaId, dok_Wystawil, dok_Uwagi, dok_WartBrutto, dok_KatId, dok_Status)
                VALUES (@p0, @p1, @p0, @p2, @p3, @p4, @p5, @p6, 'Tester', @p7, @p8, @p9, @p10)",
                id, typ, numer, nrOryg, DateTime.Today.AddDays(-dniTemu), mag, odbiorca, uwagi, brutto, kategoria, status);
            foreach (var p in pozycje)
            {
                int ob = NowyId();
                Wykonaj(@"INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_DokMagId, ob_TowId, ob_TowRodzaj, ob_Opis, ob_Ilosc, ob_IloscMag, ob_Jm, ob_WartNetto)
                    SELECT @p0, @p1, @p2, tw_Id, tw_Rodzaj, 'opis ' || tw_Symbol, @p3, @p3, tw_JednMiary, 0 FROM tw__Towar WHERE tw_Id = @p4",
                    ob, id, mag, p.Ilosc, p.Towar);
                if (p.Dostawa != null) Wykonaj("INSERT INTO dok_Dostawa (dst_PozId, dst_Kod, dst_Opis) VALUES (@p0, @p1, 'test')", ob, p.Dostawa);
            }
            return (id, numer);
        }
    }

    /// <summary>The program's start, run once for the whole test run, as Program.Main runs it.</summary>
    static class Start
    {
        static readonly Lazy<bool> polaczono = new Lazy<bool>(Program.Polacz);
        public static void Polacz() => Assert.True(polaczono.Value);
    }

    /// <summary>Helpers for windows: controls by name, key presses, and modal boxes answered by a timer.</summary>
    static class Okna
    {
        public static T Kontrolka<T>(Control okno, string nazwa) where T : Control => (T)okno.Controls.Find(nazwa, true).Single();

        public static void Klawisz(Control c, Keys klawisz) => Zdarzenie(c, "OnKeyDown", new KeyEventArgs(klawisz));

        /// <summary>Raises a control's event through its protected On... method, as a user's input would.</summary>
        public static void Zdarzenie(Control c, string metoda, EventArgs e)
        {
            c.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>Runs the action; each modal window that it opens is handed to obsluz and then closed. Returns their titles.</summary>
        public static List<string> ZModalnym(Action akcja, Action<Form> obsluz = null)
        {
            var tytuly = new List<string>();
            var znane = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Except(znane).Where(f => f.Visible).ToList())
                {
                    tytuly.Add(f.Text);
                    obsluz?.Invoke(f);
                    f.Close();
                }
            };
            timer.Start();
            try { akcja(); }
            finally { timer.Stop(); timer.Dispose(); }
            return tytuly;
        }
    }
}

// ERP stand-in (not the ERP program, a host that can't be had here): a plain replacement for the
// part of the ERP's object model that SGTHelper and the picking window call, written from those
// callers. It works over the ERP database (stubs/erp.sql) through System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace InsERT
{
    public interface _GTA { }
    public interface _Obiekt { }
    public interface _Kolekcja { }
    public interface Baza { }

    /// <summary>
    /// The ERP session: its managers, the company's data and the signed-in operator.
    /// </summary>
    public class Subiekt
    {
        readonly string polaczenie;

        public Subiekt(ADODB.Connection conn, string operatorNazwa)
        {
            polaczenie = conn.SqlConnectionString;
            OperatorNazwa = operatorNazwa;
            var uz = Zapytaj("SELECT uz_Id FROM pd_Uzytkownik WHERE uz_Identyfikator = @p0", operatorNazwa);
            OperatorId = uz.Rows.Count > 0 ? (int)uz.Rows[0][0] : 0;
            KontrahenciManager = new Kontrahenci(this);
            SuDokumentyManager = new SuDokumentyManager(this);
            TowaryManager = new TowaryManager(this);
        }

        public KontrahenciManager KontrahenciManager { get; }
        public SuDokumentyManager SuDokumentyManager { get; }
        public TowaryManager TowaryManager { get; }
        public dynamic DanePodmiotu => new Podmiot(this);
        public string OperatorNazwa { get; }
        public int OperatorId { get; }

        public void UstawPoleWlasne(SuDokument dok, string nazwa, object wartosc)
        {
            Wykonaj("DELETE FROM dok_PoleWlasne WHERE pw_DokId = @p0 AND pw_Nazwa = @p1", (int)dok.Identyfikator, nazwa);
            Wykonaj("INSERT INTO dok_PoleWlasne (pw_DokId, pw_Nazwa, pw_Wartosc) VALUES (@p0, @p1, @p2)", (int)dok.Identyfikator, nazwa, wartosc.ToString());
        }

        internal DataTable Zapytaj(string sql, params object[] wartosci)
        {
            var t = new DataTable();
            using (var c = new SqlConnection(polaczenie))
            using (var cmd = Polecenie(sql, c, wartosci))
            using (var adapter = new SqlDataAdapter(cmd))
            {
                adapter.Fill(t);
            }
            return t;
        }

        internal int Wykonaj(string sql, params object[] wartosci)
        {
            using (var c = new SqlConnection(polaczenie))
            using (var cmd = Polecenie(sql, c, wartosci))
            {
                c.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        static SqlCommand Polecenie(string sql, SqlConnection c, object[] wartosci)
        {
            var cmd = new SqlCommand(sql, c);
            for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
            return cmd;
        }

        internal static string Tekst(object o) => o is DBNull || o == null ? "" : o.ToString();
    }

    public class Licencja
    {
        public string Produkt { get; set; }
    }

    /// <summary>The company's data; licence slots are 1-based.</summary>
    public class Podmiot : DanePodmiotu
    {
        readonly DataRow dane;
        readonly List<Licencja> licencje = new List<Licencja>();

        internal Podmiot(Subiekt sub)
        {
            dane = sub.Zapytaj("SELECT pd_NIP, pd_Nazwa FROM pd_Podmiot").Rows[0];
            foreach (DataRow r in sub.Zapytaj("SELECT lic_Produkt FROM pd_Licencja ORDER BY lic_Id").Rows)
            {
                licencje.Add(new Licencja { Produkt = Subiekt.Tekst(r[0]) });
            }
        }

        public object Identyfikator => 1;
        public string NIP => Subiekt.Tekst(dane[0]);
        public string Nazwa => Subiekt.Tekst(dane[1]);
        public int LiczbaLicencji => licencje.Count;
        public Licencja this[int i] => licencje[i - 1];
    }
}

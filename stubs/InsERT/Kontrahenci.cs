// ERP stand-in (not the ERP program): contractors with their main address, e-mail and phones.
using System.Collections.Generic;
using System.Data;

namespace InsERT
{
    public class Kontrahenci : KontrahenciManager
    {
        readonly Subiekt sub;
        internal Kontrahenci(Subiekt s) { sub = s; }

        public dynamic Wczytaj(object Id)
        {
            var t = sub.Zapytaj(@"SELECT k.kh_Id, k.kh_EMail, a.adr_Nazwa, a.adr_Ulica, a.adr_NrDomu, a.adr_NrLokalu, a.adr_Kod, a.adr_Miejscowosc
                FROM kh__Kontrahent k LEFT OUTER JOIN adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1
                WHERE k.kh_Id = @p0", Id);
            if (t.Rows.Count == 0) throw new KeyNotFoundException("Nie ma kontrahenta o identyfikatorze " + Id);
            DataRow r = t.Rows[0];
            var kh = new KontrahentObiekt
            {
                Identyfikator = r[0], Email = Subiekt.Tekst(r[1]), Nazwa = Subiekt.Tekst(r[2]), Ulica = Subiekt.Tekst(r[3]),
                NrDomu = Subiekt.Tekst(r[4]), NrLokalu = Subiekt.Tekst(r[5]), KodPocztowy = Subiekt.Tekst(r[6]), Miejscowosc = Subiekt.Tekst(r[7])
            };
            foreach (DataRow tel in sub.Zapytaj("SELECT tel_Numer FROM kh_Telefon WHERE tel_IdKh = @p0 ORDER BY tel_Id", Id).Rows)
            {
                kh.Lista.Add(new Telefon { Numer = Subiekt.Tekst(tel[0]) });
            }
            return kh;
        }
    }

    public class KontrahentObiekt : Kontrahent, KhTelefony
    {
        internal readonly List<KhTelefon> Lista = new List<KhTelefon>();
        public object Identyfikator { get; internal set; }
        public void Zamknij() { }
        public dynamic Nazwa { get; set; }
        public object Ulica { get; set; }
        public object NrDomu { get; set; }
        public object NrLokalu { get; set; }
        public object KodPocztowy { get; set; }
        public object Miejscowosc { get; set; }
        public object Email { get; set; }
        public KhTelefony Telefony => this;
        /// <summary>Phones are indexed from 1.</summary>
        public object this[int idx] => Lista[idx - 1];
        public int Liczba => Lista.Count;
    }

    public class Telefon : KhTelefon
    {
        public object Numer { get; set; }
    }
}

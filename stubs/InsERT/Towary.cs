// ERP stand-in (not the ERP program): products with their barcodes (tw_KodKreskowy), kit
// components (tw_Skladnik), supplier, group and producer ids (DBNull when empty), fields 1-8 and
// sale unit, read from tw__Towar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InsERT
{
    public class TowaryManager
    {
        readonly Subiekt sub;
        internal TowaryManager(Subiekt s) { sub = s; }

        public Towar Wczytaj(int id) => WczytajTowar(id);

        public TwTowar WczytajTowar(int id)
        {
            var t = sub.Zapytaj(@"SELECT tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_Uwagi, tw_Rodzaj, tw_DostSymbol, tw_IdPodstDostawca, tw_IdGrupa,
                tw_IdProducenta, tw_JednMiary, tw_Pole1, tw_Pole2, tw_Pole3, tw_Pole4, tw_Pole5, tw_Pole6, tw_Pole7, tw_Pole8
                FROM tw__Towar WHERE tw_Id = @p0", id);
            if (t.Rows.Count == 0) throw new KeyNotFoundException("Nie ma towaru o identyfikatorze " + id);
            DataRow r = t.Rows[0];
            var tw = new TwTowar
            {
                Identyfikator = (int)r[0], Symbol = Subiekt.Tekst(r[1]), Nazwa = Subiekt.Tekst(r[2]), Opis = Subiekt.Tekst(r[3]),
                Uwagi = Subiekt.Tekst(r[4]), Rodzaj = (int)r[5], SymbolUDostawcy = Subiekt.Tekst(r[6]), DostawcaId = r[7],
                GrupaId = r[8], ProducentId = r[9], SprzedazJm = Subiekt.Tekst(r[10]),
                Pole1 = Subiekt.Tekst(r[11]), Pole2 = Subiekt.Tekst(r[12]), Pole3 = Subiekt.Tekst(r[13]), Pole4 = Subiekt.Tekst(r[14]),
                Pole5 = Subiekt.Tekst(r[15]), Pole6 = Subiekt.Tekst(r[16]), Pole7 = Subiekt.Tekst(r[17]), Pole8 = Subiekt.Tekst(r[18])
            };
            foreach (DataRow k in sub.Zapytaj("SELECT kk_Kod, kk_Podstawowy FROM tw_KodKreskowy WHERE kk_IdTowar = @p0 ORDER BY kk_Id", id).Rows)
            {
                tw.KodyKreskowe.Lista.Add(new TwKodKreskowy { Kod = Subiekt.Tekst(k[0]), Podstawowy = (bool)k[1] });
            }
            foreach (DataRow s in sub.Zapytaj("SELECT sk_IdTowar, sk_Ilosc FROM tw_Skladnik WHERE sk_IdKomplet = @p0 ORDER BY sk_Id", id).Rows)
            {
                tw.Skladniki.Lista.Add(new TwSkladnik { TowarId = (int)s[0], Ilosc = (decimal)s[1] });
            }
            return tw;
        }

        /// <summary>A new product that is not saved.</summary>
        public TwTowar DodajTowar() => new TwTowar();
    }

    public class Towar
    {
        public int Identyfikator { get; internal set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Uwagi { get; set; }
        /// <summary>1 product, 2 service, 4 packaging, 8 kit, 0 one-off service.</summary>
        public int Rodzaj { get; set; } = 1;
        public TwKodyKreskowe KodyKreskowe { get; } = new TwKodyKreskowe();
        public TwSkladniki Skladniki { get; } = new TwSkladniki();
        public string SymbolUDostawcy { get; set; }
        public dynamic DostawcaId { get; set; } = DBNull.Value;
        public dynamic GrupaId { get; set; } = DBNull.Value;
        public dynamic ProducentId { get; set; } = DBNull.Value;
        public string Pole1 { get; set; }
        public string Pole2 { get; set; }
        public string Pole3 { get; set; }
        public string Pole4 { get; set; }
        public string Pole5 { get; set; }
        public string Pole6 { get; set; }
        public string Pole7 { get; set; }
        public string Pole8 { get; set; }
        public string SprzedazJm { get; set; }
        public void Zamknij() { }
    }

    public class TwTowar : Towar
    {
        public List<string> Cechy { get; } = new List<string>();
    }

    public class TwKodyKreskowe : IEnumerable
    {
        internal readonly List<TwKodKreskowy> Lista = new List<TwKodKreskowy>();
        /// <summary>Throws when the product has no primary barcode.</summary>
        public string Podstawowy => Lista.First(k => k.Podstawowy).Kod;
        public IEnumerator GetEnumerator() => Lista.GetEnumerator();
    }

    public class TwKodKreskowy
    {
        internal bool Podstawowy;
        public string Kod { get; set; }
    }

    /// <summary>Kit components, indexed from 1.</summary>
    public class TwSkladniki : IEnumerable
    {
        internal readonly List<TwSkladnik> Lista = new List<TwSkladnik>();
        public int Liczba => Lista.Count;
        public TwSkladnik this[int i] => Lista[i - 1];
        public IEnumerator GetEnumerator() => Lista.GetEnumerator();
    }

    public class TwSkladnik
    {
        public int TowarId { get; set; }
        public decimal Ilosc { get; set; }
    }
}

// ERP stand-in (not the ERP program): documents with their lines and the lines' deliveries, kept in
// dok__Dokument, dok_Pozycja and dok_Dostawa. A transfer (type 9) keeps its receiving warehouse
// in dok_OdbiorcaId, other documents their contractor; dok_MagId is the issuing warehouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace InsERT
{
    public class SuDokumentyManager
    {
        readonly Subiekt sub;
        internal SuDokumentyManager(Subiekt s) { sub = s; }

        public SuDokument Wczytaj(int id) => new Dokument(sub, id);
        public SuDokument WczytajDokument(int id) => new Dokument(sub, id);
        public SuDokument DodajRW() => new Dokument(sub, 13, "RW");
        public SuDokument DodajPW() => new Dokument(sub, 12, "PW");

        public void SkutekMagazynowyWywolaj(int id)
        {
            sub.Wykonaj("UPDATE dok__Dokument SET dok_SkutekMagazynowy = @p0 WHERE dok_Id = @p1", true, id);
        }
    }

    public class Dokument : SuDokument
    {
        readonly Subiekt sub;
        readonly string symbol;
        int id;
        object odbiorcaId = DBNull.Value;

        internal Dokument(Subiekt s, int typ, string symbolTypu)
        {
            sub = s;
            Typ = typ;
            symbol = symbolTypu;
            Pozycje = new SuPozycje(s);
            DataWystawienia = DateTime.Today;
            Wystawil = s.OperatorNazwa;
            Uwagi = "";
            MagazynNadawczyId = (int)s.Zapytaj("SELECT MIN(mag_Id) FROM sl_Magazyn").Rows[0][0];
        }

        internal Dokument(Subiekt s, int idDok)
        {
            sub = s;
            var t = s.Zapytaj("SELECT dok_Typ, dok_MagId, dok_OdbiorcaId, dok_Wystawil, dok_Uwagi, dok_DataWyst FROM dok__Dokument WHERE dok_Id = @p0", idDok);
            if (t.Rows.Count == 0) throw new KeyNotFoundException("Nie ma dokumentu o identyfikatorze " + idDok);
            DataRow r = t.Rows[0];
            id = idDok;
            Typ = (int)r[0];
            MagazynNadawczyId = r[1];
            odbiorcaId = r[2];
            Wystawil = Subiekt.Tekst(r[3]);
            Uwagi = Subiekt.Tekst(r[4]);
            DataWystawienia = (DateTime)r[5];
            Pozycje = new SuPozycje(s);
            var dostawy = s.Zapytaj(@"SELECT d.dst_PozId, d.dst_Kod, d.dst_Opis FROM dok_Dostawa d
                INNER JOIN dok_Pozycja p ON p.ob_Id = d.dst_PozId WHERE p.ob_DokHanId = @p0 ORDER BY d.dst_Id", idDok).Rows.Cast<DataRow>();
            foreach (DataRow p in s.Zapytaj("SELECT ob_Id, ob_TowId, ob_Ilosc, ob_Jm, ob_Opis, ob_WartNetto FROM dok_Pozycja WHERE ob_DokHanId = @p0 ORDER BY ob_Id", idDok).Rows)
            {
                var poz = new SuPozycja
                {
                    Identyfikator = (int)p[0], TowarId = (int)p[1], IloscJm = (decimal)p[2], Jm = Subiekt.Tekst(p[3]),
                    Opis = Subiekt.Tekst(p[4]), WartoscNettoPoRabacie = (decimal)p[5]
                };
                ((Dostawy)poz.Dostawy).Lista.AddRange(dostawy.Where(d => (int)d[0] == poz.Identyfikator)
                    .Select(d => new Dostawa { KodDostawy = Subiekt.Tekst(d[1]), OpisDostawy = Subiekt.Tekst(d[2]) }));
                Pozycje.Lista.Add(poz);
            }
        }

        public dynamic Identyfikator => id;
        /// <summary>
        /// In this stub this does nothing, while in the ERP it closes the object.
        /// </summary>
        public void Zamknij() { }
        public SuPozycje Pozycje { get; }
        public dynamic MagazynOdbiorczyId { get => Typ == 9 ? odbiorcaId : DBNull.Value; set { if (Typ == 9) odbiorcaId = value; } }
        public dynamic MagazynNadawczyId { get; set; }
        public dynamic KontrahentId { get => Typ == 9 ? DBNull.Value : odbiorcaId; set { if (Typ != 9) odbiorcaId = value; } }
        public object Wystawil { get; set; }
        public dynamic Uwagi { get; set; }
        public int Typ { get; }
        public DateTime DataWystawienia { get; set; }
        /// <summary>The sum of the line values.</summary>
        public decimal WartoscNetto => Pozycje.Lista.Sum(p => p.WartoscNettoPoRabacie);

        /// <summary>
        /// A new document gets the next id and a number such as "RW 1/2026"; an issue (RW) line is
        /// valued at the product's purchase price.
        /// </summary>
        public void Zapisz()
        {
            if (id > 0)
            {
                sub.Wykonaj("UPDATE dok__Dokument SET dok_DataWyst = @p0, dok_MagId = @p1, dok_OdbiorcaId = @p2, dok_Uwagi = @p3 WHERE dok_Id = @p4",
                    DataWystawienia, MagazynNadawczyId, odbiorcaId, Uwagi.ToString(), id);
                return;
            }
            var rok = new DateTime(DataWystawienia.Year, 1, 1);
            int nowyId = (int)sub.Zapytaj("SELECT COALESCE(MAX(dok_Id), 0) + 1 FROM dok__Dokument").Rows[0][0];
            int nr = (int)sub.Zapytaj("SELECT COALESCE(MAX(dok_Nr), 0) + 1 FROM dok__Dokument WHERE dok_Typ = @p0 AND dok_DataWyst >= @p1 AND dok_DataWyst < @p2",
                Typ, rok, rok.AddYears(1)).Rows[0][0];
            foreach (var p in Pozycje.Lista.Where(p => Typ == 13))
            {
                p.WartoscNettoPoRabacie = p.IloscJm * (decimal)sub.Zapytaj("SELECT tw_CenaZakupu FROM tw__Towar WHERE tw_Id = @p0", p.TowarId).Rows[0][0];
            }
            sub.Wykonaj(@"INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_DataWyst, dok_MagId, dok_OdbiorcaId, dok_Wystawil, dok_Uwagi, dok_WartNetto, dok_WartBrutto)
                VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p9)",
                nowyId, Typ, nr, symbol + " " + nr + "/" + DataWystawienia.Year, DataWystawienia, MagazynNadawczyId, odbiorcaId,
                Wystawil.ToString(), Uwagi.ToString(), WartoscNetto);
            foreach (var p in Pozycje.Lista)
            {
                p.Identyfikator = (int)sub.Zapytaj("SELECT COALESCE(MAX(ob_Id), 0) + 1 FROM dok_Pozycja").Rows[0][0];
                sub.Wykonaj(@"INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_DokMagId, ob_TowId, ob_TowRodzaj, ob_Opis, ob_Ilosc, ob_IloscMag, ob_Jm, ob_WartNetto)
                    VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p6, @p7, @p8)",
                    p.Identyfikator, nowyId, MagazynNadawczyId, p.TowarId, p.Rodzaj, p.Opis, p.IloscJm, p.Jm, p.WartoscNettoPoRabacie);
            }
            id = nowyId;
        }

        public void Usun(bool pytaj)
        {
            sub.Wykonaj("DELETE FROM dok_Dostawa WHERE dst_PozId IN (SELECT ob_Id FROM dok_Pozycja WHERE ob_DokHanId = @p0)", id);
            sub.Wykonaj("DELETE FROM dok_Pozycja WHERE ob_DokHanId = @p0", id);
            sub.Wykonaj("DELETE FROM dok_PoleWlasne WHERE pw_DokId = @p0", id);
            sub.Wykonaj("DELETE FROM dok__Dokument WHERE dok_Id = @p0", id);
        }
    }

    public class SuPozycje : IEnumerable
    {
        readonly Subiekt sub;
        internal readonly List<SuPozycja> Lista = new List<SuPozycja>();
        internal SuPozycje(Subiekt s) { sub = s; }

        public SuPozycja Dodaj(int towarId)
        {
            DataRow tw = sub.Zapytaj("SELECT tw_Rodzaj, tw_JednMiary FROM tw__Towar WHERE tw_Id = @p0", towarId).Rows[0];
            var poz = new SuPozycja { TowarId = towarId, Rodzaj = (int)tw[0], Jm = Subiekt.Tekst(tw[1]), Opis = "" };
            Lista.Add(poz);
            return poz;
        }

        public IEnumerator GetEnumerator() => Lista.GetEnumerator();
    }

    public class SuPozycja
    {
        internal int Rodzaj;
        public int Identyfikator { get; internal set; }
        public int TowarId { get; internal set; }
        public decimal IloscJm { get; set; }
        public string Jm { get; internal set; }
        public string Opis { get; set; }
        public decimal WartoscNettoPoRabacie { get; set; }
        public SuDostawy Dostawy { get; } = new Dostawy();
    }

    public class Dostawy : SuDostawy
    {
        internal readonly List<SuDostawa> Lista = new List<SuDostawa>();
        /// <summary>Deliveries are indexed from 1.</summary>
        public SuDostawa this[int lVal] => Lista[lVal - 1];
        public int Liczba => Lista.Count;
        public IEnumerator GetEnumerator() => Lista.GetEnumerator();
    }

    public class Dostawa : SuDostawa
    {
        public object KodDostawy { get; internal set; }
        public object OpisDostawy { get; internal set; }
    }
}

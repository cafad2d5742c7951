/*
 * Exercises BazaHelper against a live SQL Server: installing, version checks, updates and removal
 * of a database, saving and reloading Kompletacja records with their lines, and priorities. Every
 * test gets its own database name, connects through Start.Polacz in the constructor, and has its
 * database dropped in Dispose. Wykonaj sends raw SQL to that database by swapping the catalog in
 * the ERP connection string, so a test can remove tables on purpose.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Xunit;
using zenrilor.dodatki.gt;
using zenrilor.dodatki.gt.Klasy;
using zenrilor.dodatki.gt.Properties;

namespace zenrilor.Tests
{
    /// <summary>Each test works in a database of its own, dropped afterwards.</summary>
    public class BazaHelperTests : IDisposable
    {
        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens and the first 8 are kept; xUnit builds a
        /// new instance for each test, so each test gets a new database.
        /// </summary>
        readonly string baza = "zenrilor_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public BazaHelperTests() { Start.Polacz(); }

        public void Dispose()
        {
            // Errors from the drop are ignored so Dispose still finishes when a test failed before
            // installing or stopped with the database half made.
            try { BazaHelper.UsunBaze(baza); } catch { }
            BazaHelper.CzyIstniejeJuzBaza(Settings.Default.NazwaBazy);
        }

        void Wykonaj(string sql)
        {
            // Only the exact text Initial Catalog=ERP is replaced; the server and login stay those
            // of Erp.Polaczenie.
            using (var c = new SqlConnection(Erp.Polaczenie.Replace("Initial Catalog=ERP", "Initial Catalog=" + baza)))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void Instalacja_wersja_aktualizacja_i_usuniecie_bazy()
        {
            Assert.False(BazaHelper.CzyIstniejeJuzBaza(baza));
            BazaHelper.Instaluj(baza);
            // The test requires lookups by the upper-cased name to succeed as well, so the name
            // comparison must be case-insensitive.
            Assert.True(BazaHelper.CzyIstniejeJuzBaza(baza.ToUpperInvariant()));
            // CzyDbVer2 gives 1 for a database with the full schema and 0 once tables are missing,
            // as the steps below check.
            Assert.Equal(1, BazaHelper.CzyDbVer2(baza.ToUpperInvariant()));
            Assert.True(BazaHelper.CzyIstniejeJuzBaza(baza));
            Assert.Equal(1, BazaHelper.CzyDbVer2(baza));
            BazaHelper.AktualizujBaze(baza);

            Wykonaj("DROP TABLE KompletacjaPozycje");
            Wykonaj("DROP TABLE Parametry");
            // Removing these two tables is enough to bring the check down to 0; the next
            // AktualizujBaze has to recreate them.
            Assert.Equal(0, BazaHelper.CzyDbVer2(baza));
            BazaHelper.AktualizujBaze(baza);
            Assert.Equal(1, BazaHelper.CzyDbVer2(baza));

            // Installing over an existing database fails and leaves it as it was.
            Assert.ThrowsAny<Exception>(() => BazaHelper.Instaluj(baza));
            Assert.True(BazaHelper.CzyIstniejeJuzBaza(baza));
            Assert.Equal(1, BazaHelper.CzyDbVer2(baza));
        }

        [Fact]
        public void Kompletacja_dodana_wczytana_i_zaktualizowana_z_pozycjami()
        {
            BazaHelper.Instaluj(baza);
            var start = new DateTime(2026, 3, 4, 5, 6, 7);
            var k = new Kompletacja
            {
                ID_SubId = 77, Status = Status.Rozpoczeta, Operator = "Jan", CzasRozpoczecia = start, Priorytet = Priorytet.Wysoki,
                Pozycje = { new KompletacjaPozycje { IdTwERP = 1, SymbolTwERP = "MLOT", IdPozERP = 10, NrPartii = "D-1", RodzajZatwierdzenia = RodzajZatwierdzenia.Czytnik, Ilosc = 2, Zeskanowano = 1.5m } }
            };
            Assert.True(BazaHelper.DodajKompletacje(k));

            var w = BazaHelper.PobierzKompletacje_ByIdDokSub(77);
            Assert.True(w.ID > 0);
            // Fields left unset on save come back as defaults: no end time, 0 seconds and an empty
            // Uwagi rather than null.
            Assert.Equal((Status.Rozpoczeta, "Jan", (DateTime?)start, (DateTime?)null, 0, "", Priorytet.Wysoki),
                (w.Status, w.Operator, w.CzasRozpoczecia, w.CzasZakonczenia, w.CzasOperacji, w.Uwagi, w.Priorytet));
            var p = w.Pozycje.Single();
            // Each line read back carries its parent record's ID in KompletacjaID.
            Assert.Equal((w.ID, 1, "MLOT", 10, "D-1", RodzajZatwierdzenia.Czytnik, 2m, 1.5m),
                (p.KompletacjaID, p.IdTwERP, p.SymbolTwERP, p.IdPozERP, p.NrPartii, p.RodzajZatwierdzenia, p.Ilosc, p.Zeskanowano));

            w.Status = Status.Skompletowana;
            w.CzasZakonczenia = start.AddMinutes(2);
            w.CzasOperacji = 120;
            w.Uwagi = "gotowe";
            // Assigning a new list replaces the stored lines on update; the first line has no
            // NrPartii and reads back as an empty string.
            w.Pozycje = new List<KompletacjaPozycje>
            {
                new KompletacjaPozycje { IdTwERP = 1, SymbolTwERP = "MLOT", IdPozERP = 10, RodzajZatwierdzenia = RodzajZatwierdzenia.Reczne, Ilosc = 2, Zeskanowano = 2 },
                new KompletacjaPozycje { IdTwERP = 2, SymbolTwERP = "WKR", IdPozERP = 11, NrPartii = "D-2", RodzajZatwierdzenia = RodzajZatwierdzenia.Automatyczne, Ilosc = 3, Zeskanowano = 3 }
            };
            Assert.True(BazaHelper.AktualizujKompletacje(w));

            var w2 = BazaHelper.PobierzKompletacje_ByIdDokSub(77);
            Assert.Equal((Status.Skompletowana, (DateTime?)start.AddMinutes(2), 120, "gotowe"), (w2.Status, w2.CzasZakonczenia, w2.CzasOperacji, w2.Uwagi));
            // The lines are sorted by IdPozERP so the check does not depend on the order they are
            // read in.
            Assert.Equal(new[] { ("MLOT", "", RodzajZatwierdzenia.Reczne), ("WKR", "D-2", RodzajZatwierdzenia.Automatyczne) },
                w2.Pozycje.OrderBy(x => x.IdPozERP).Select(x => (x.SymbolTwERP, x.NrPartii, x.RodzajZatwierdzenia)));

            // An unknown ID makes the update return false, while ID -1 must raise exactly
            // System.Exception, since Assert.Throws does not accept subclasses.
            Assert.False(BazaHelper.AktualizujKompletacje(new Kompletacja { ID = w.ID + 1000, Uwagi = "" }));
            Assert.Throws<Exception>(() => BazaHelper.AktualizujKompletacje(new Kompletacja { ID = -1 }));
            Assert.Null(BazaHelper.PobierzKompletacje_ByIdDokSub(78));
        }

        [Fact]
        public void Priorytety_i_dane_dla_listy()
        {
            BazaHelper.Instaluj(baza);
            // UstawPriorytet takes a document sub-id that has no record yet; PobierzDaneDlaDgv
            // then returns such records as Nieskompletowana with operator nieprzypisany, and 503,
            // never given a priority, is left out.
            Assert.True(BazaHelper.UstawPriorytet(501, Priorytet.Najwyzszy));
            Assert.True(BazaHelper.UstawPriorytet(502, Priorytet.Niski));

            var lista = BazaHelper.PobierzDaneDlaDgv(new List<int> { 501, 502, 503 });
            Assert.Empty(BazaHelper.PobierzDaneDlaDgv(new List<int>()));

            Assert.Equal(new[] { (501, Priorytet.Najwyzszy), (502, Priorytet.Niski) }, lista.OrderBy(k => k.ID_SubId).Select(k => (k.ID_SubId, k.Priorytet)));
            Assert.All(lista, k => Assert.Equal((Status.Nieskompletowana, "nieprzypisany"), (k.Status, k.Operator)));
            int id = lista.Single(k => k.ID_SubId == 501).ID;
            // ZmienPriorytet takes the record ID, not the sub-id, and returns false when no record
            // has that ID.
            Assert.True(BazaHelper.ZmienPriorytet(id, Priorytet.Zwykly));
            Assert.Equal(Priorytet.Zwykly, BazaHelper.PobierzKompletacje_ByIdDokSub(501).Priorytet);
            Assert.False(BazaHelper.ZmienPriorytet(id + 1000, Priorytet.Zwykly));
        }
    }
}

/*
 * Integration tests for the SGTHelper queries and document operations, run against the database
 * that Start.Polacz and Erp set up. xUnit builds a new class instance for every test, so the
 * constructor runs Start.Polacz and Erp.Sesja before each one. Each test inserts its own rows with
 * ids from Erp.NowyId, calls one or more SGTHelper methods, and reads the tables back through
 * Erp.Zapytaj and Erp.Wartosc. Tests that switch the session, the culture, a licence row or an id
 * counter put them back before they end, so later tests see the same state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace zenrilor.Tests
{
    public class SGTHelperTests
    {
        public SGTHelperTests() { Start.Polacz(); Erp.Sesja(); }

        /// <summary>
        /// Inserts a warehouse with a fresh id, the given symbol and the name "Magazyn " plus that
        /// symbol, and returns the id; the MM assertions read that name back.
        /// </summary>
        static int Magazyn(string symbol)
        {
            int id = Erp.NowyId();
            Erp.Wykonaj("INSERT INTO sl_Magazyn (mag_Id, mag_Symbol, mag_Nazwa) VALUES (@p0, @p1, @p2)", id, symbol, "Magazyn " + symbol);
            return id;
        }

        [Fact]
        public void PobierzDokumenty_filtruje_typy_dni_i_magazyny_a_MM_pokazuje_magazyn_odbiorczy()
        {
            int mag = Magazyn("TA"), docelowy = Magazyn("TB");
            // Of the five documents, only fs and mm pass the filter: type 16 is not in the type
            // list, the type 2 document from 40 days ago is outside the 30-day window, and the
            // last one uses warehouse 1, which is not in the warehouse list.
            var fs = Erp.Dokument(2, mag: mag, odbiorca: 1, brutto: 12.34m);
            var mm = Erp.Dokument(9, dniTemu: 3, mag: mag, odbiorca: docelowy, kategoria: 1);
            Erp.Dokument(16, mag: mag, odbiorca: 1);
            Erp.Dokument(2, dniTemu: 40, mag: mag, odbiorca: 1);
            Erp.Dokument(2, mag: 1, odbiorca: 1);

            var lista = SGTHelper.PobierzDokumenty(new List<int> { 2, 9 }, 30, new List<int> { mag });

            Assert.Equal(new[] { mm.Numer, fs.Numer }, lista.Select(d => d.Numer));
            var mmInfo = lista[0];
            // For an MM the contractor fields carry the receiving warehouse instead: its id, its
            // symbol "TB" and its name.
            Assert.Equal(docelowy, mmInfo.MagOdbiorczyId);
            Assert.Equal("TB", mmInfo.Kh_Symbol);
            Assert.Equal("Magazyn TB", mmInfo.Kh_Nazwa);
            Assert.Equal("Sprzedaż", mmInfo.Kategoria);
            var fsInfo = lista[1];
            Assert.Equal(("ODBIORCA", "Odbiorca Sp. z o.o.", "525-000-11-22", 12.34m), (fsInfo.Kh_Symbol, fsInfo.Kh_Nazwa, fsInfo.Kh_NIP, fsInfo.WatroscBrutto));
            Assert.Equal("brak", fsInfo.Kategoria);
            // An empty type list yields an empty result, not every type.
            Assert.Empty(SGTHelper.PobierzDokumenty(new List<int>(), 30, new List<int> { mag }));
        }

        [Fact]
        public void Komplet_RW_skladnikow_wartosc_PW_skutek_i_usuniecie()
        {
            int a = Erp.Towar("Skladnik A", cena: 2.50m), b = Erp.Towar("Skladnik B", cena: 4m);
            int kpl = Erp.Towar("Komplet", rodzaj: 8);
            Erp.Wykonaj("INSERT INTO tw_Skladnik (sk_IdKomplet, sk_IdTowar, sk_Ilosc) VALUES (@p0, @p1, 2), (@p0, @p2, 1)", kpl, a, b);

            int rw = SGTHelper.UtworzRW_Skladnikow(kpl, 3, DateTime.Today, "montaż");
            var linie = Erp.Zapytaj("SELECT ob_TowId, ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = @p0 ORDER BY ob_Id", rw).Rows;
            // Component quantities are the per-kit quantities times the kit count: A is 2 × 3 = 6
            // and B is 1 × 3 = 3, in insertion order.
            Assert.Equal(new[] { (a, 6m), (b, 3m) }, linie.Cast<System.Data.DataRow>().Select(r => ((int)r[0], (decimal)r[1])));
            Assert.Equal(13, Erp.Wartosc("SELECT dok_Typ FROM dok__Dokument WHERE dok_Id = @p0", rw));
            Assert.StartsWith("RW ", (string)Erp.Wartosc("SELECT dok_NrPelny FROM dok__Dokument WHERE dok_Id = @p0", rw));

            decimal wartosc = SGTHelper.WartoscNettoRW(rw);
            // The RW net value is the sum of quantity times price: 6 × 2.50 + 3 × 4 = 15 + 12 =
            // 27.
            Assert.Equal(27m, wartosc);
            // An id with no document gives 0 instead of an error.
            Assert.Equal(0m, SGTHelper.WartoscNettoRW(-5));

            // The PW receives the RW value as its total, so one line for the kit carries all 27
            // for quantity 3.
            int pw = SGTHelper.UtworzPW_Kompletu(kpl, 3, DateTime.Today, "montaż", wartosc);
            var linia = Erp.Zapytaj("SELECT ob_TowId, ob_Ilosc, ob_WartNetto FROM dok_Pozycja WHERE ob_DokHanId = @p0", pw).Rows[0];
            Assert.Equal((kpl, 3m, 27m), ((int)linia[0], (decimal)linia[1], (decimal)linia[2]));

            SGTHelper.ZmienSkutekDokumentu(rw);
            Assert.Equal(true, Erp.Wartosc("SELECT dok_SkutekMagazynowy FROM dok__Dokument WHERE dok_Id = @p0", rw));

            SGTHelper.UsunDokument(rw);
            SGTHelper.UsunDokument(pw);
            // Deleting id 0, which has no document, must not throw.
            SGTHelper.UsunDokument(0);
            // Both the headers and their position lines must be gone after UsunDokument.
            Assert.Null(Erp.Wartosc("SELECT dok_Id FROM dok__Dokument WHERE dok_Id IN (@p0, @p1)", rw, pw));
            Assert.Null(Erp.Wartosc("SELECT ob_Id FROM dok_Pozycja WHERE ob_DokHanId IN (@p0, @p1)", rw, pw));
        }

        [Fact]
        public void IdKontrahentaNaFsZUwaga_znajduje_po_uwadze_i_kwocie_albo_rzuca()
        {
            // A fresh id in the note keeps the search from matching notes left by other tests.
            string uwaga = "ZAM-" + Erp.NowyId();
            var fs = Erp.Dokument(2, dniTemu: 1, odbiorca: 3, uwagi: "przelew " + uwaga + " pilne", brutto: 100m);

            // The note is found as a substring of the longer comment "przelew … pilne", and the
            // gross amount must match exactly.
            Assert.Equal(3, SGTHelper.IdKontrahentaNaFsZUwaga(uwaga, DateTime.Today, 100m));
            // A matching note with a different amount (99 against 100) throws instead of returning
            // the contractor.
            Assert.Contains("nie zgadza", Assert.Throws<SystemException>(() => SGTHelper.IdKontrahentaNaFsZUwaga(uwaga, DateTime.Today, 99m)).Message);
            // A date ten days off finds no invoice, and an empty note is rejected before any
            // search.
            Assert.Contains("Nie znaleziono", Assert.Throws<SystemException>(() => SGTHelper.IdKontrahentaNaFsZUwaga(uwaga, DateTime.Today.AddDays(10), 100m)).Message);
            Assert.Contains("Puste", Assert.Throws<SystemException>(() => SGTHelper.IdKontrahentaNaFsZUwaga("", DateTime.Today, 100m)).Message);

            // A day-first culture (04.03.2025) does not change the dates searched.
            Erp.Wykonaj("UPDATE dok__Dokument SET dok_DataWyst = @p0 WHERE dok_Id = @p1", new DateTime(2025, 3, 5), fs.Id);
            // The culture is saved and restored in finally, so the day-first setting does not leak
            // into other tests on this thread.
            var kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try { Assert.Equal(3, SGTHelper.IdKontrahentaNaFsZUwaga(uwaga, new DateTime(2025, 3, 5), 100m)); }
            finally { Thread.CurrentThread.CurrentCulture = kultura; }
        }

        [Fact]
        public void Dokumenty_ZnajdzWgNrOryg_dokladnie_z_przyrostkiem_i_typem()
        {
            // A unique original number keeps the exact-match lookups free of documents from other
            // runs.
            string nr = "ORY/" + Erp.NowyId();
            var zk = Erp.Dokument(16, nrOryg: nr);
            var fs = Erp.Dokument(2, nrOryg: nr + "B(2)");

            // With a type filter, only a document of that type and with exactly that number
            // matches.
            Assert.Equal(zk.Id, SGTHelper.Dokumenty_ZnajdzWgNrOryg(nr, "16"));
            // The lookup "nr + B" finds the document stored as "nr + B(2)", while the bare number
            // with type "2" finds nothing, so the base number does not match the suffixed one; a
            // miss returns -1.
            Assert.Equal(fs.Id, SGTHelper.Dokumenty_ZnajdzWgNrOryg(nr + "B"));
            Assert.Equal(-1, SGTHelper.Dokumenty_ZnajdzWgNrOryg(nr + "B", "16"));
            Assert.Equal(-1, SGTHelper.Dokumenty_ZnajdzWgNrOryg(nr, "2"));
            Assert.Equal(-1, SGTHelper.Dokumenty_ZnajdzWgNrOryg(nr + "X"));
        }

        [Fact]
        public void ZapiszStatusDokDoPolaAdv_tylko_z_licencja()
        {
            var dok = Erp.Dokument(2, odbiorca: 1);
            // Without the licence row, CzyMaPlusa is false and the write returns false without
            // storing any field value.
            Assert.False(SGTHelper.CzyMaPlusa);
            Assert.False(SGTHelper.ZapiszStatusDokDoPolaAdv(dok.Id, "Skompletowana"));
            Assert.Null(Erp.Wartosc("SELECT pw_Wartosc FROM dok_PoleWlasne WHERE pw_DokId = @p0", dok.Id));

            Erp.Wykonaj("INSERT INTO pd_Licencja (lic_Produkt) VALUES ('Pakiet ZIELONY')");
            try
            {
                // The session is opened again after the licence row is inserted and again after it
                // is deleted, so CzyMaPlusa is checked against a fresh session each time.
                Erp.Sesja();
                Assert.True(SGTHelper.CzyMaPlusa);
                Assert.True(SGTHelper.ZapiszStatusDokDoPolaAdv(dok.Id, "Skompletowana"));
                Assert.Equal("Skompletowana", Erp.Wartosc("SELECT pw_Wartosc FROM dok_PoleWlasne WHERE pw_DokId = @p0 AND pw_Nazwa = 'A_KontrolaWydan'", dok.Id));
                // With the licence present, an id with no document makes the write throw instead
                // of returning false.
                Assert.ThrowsAny<Exception>(() => SGTHelper.ZapiszStatusDokDoPolaAdv(-1, "Skompletowana"));
            }
            finally
            {
                Erp.Wykonaj("DELETE FROM pd_Licencja WHERE lic_Produkt = 'Pakiet ZIELONY'");
                Erp.Sesja();
            }
        }

        [Fact]
        public void Rachunki_podmiotu_i_nierozliczone_rozrachunki()
        {
            int id = Erp.NowyId();
            Erp.Wykonaj("INSERT INTO rb__RachBankowy VALUES (@p0, 'Rachunek testu', 'PLN', true, 0), (@p1, 'Rachunek obcy', 'PLN', false, 1)", id, id + 1);
            // Only accounts flagged like the first row are listed; the second row, with the
            // opposite flags, must be absent.
            var rachunek = SGTHelper.PobierzRachunkiPodmiotu().Single(r => r.ID == id);
            Assert.True(rachunek.Podstawowy);
            Assert.DoesNotContain(SGTHelper.PobierzRachunkiPodmiotu(), r => r.ID == id + 1);

            int kh = Erp.NowyId();
            // Of the four settlements for one contractor, only the first is type 39, unpaid and
            // worth 55.55; the others differ in paid flag, type or amount by one cent.
            Erp.Wykonaj(@"INSERT INTO nz__Finanse VALUES (@p0, @p4, 39, 0, 55.55), (@p1, @p4, 39, 1, 55.55), (@p2, @p4, 40, 0, 55.55), (@p3, @p4, 39, 0, 55.56)",
                Erp.NowyId(), Erp.NowyId(), Erp.NowyId(), Erp.NowyId(), kh);
            var nierozliczone = SGTHelper.PobierzIdRozrachunku(kh, 55.55m);
            Assert.Single(nierozliczone);
            Assert.Equal(55.55m, Erp.Wartosc("SELECT nzf_Wartosc FROM nz__Finanse WHERE nzf_Id = @p0 AND nzf_Splata = 0 AND nzf_Typ = 39", nierozliczone[0]));
        }

        [Fact]
        public void DodajCecheTw_i_DodajGrupeTw_przesuwaja_licznik_a_dluga_nazwe_grupy_skracaja()
        {
            // The counter value read before the insert becomes the new feature's id, and the
            // counter then goes up by one.
            int licznikCech = (int)Erp.Wartosc("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'");
            string cecha = "Cecha " + Erp.NowyId();
            Assert.True(SGTHelper.DodajCecheTw(cecha));
            Assert.Equal(licznikCech, SGTHelper.PobierzIdCechy(cecha));
            Assert.Equal(licznikCech + 1, Erp.Wartosc("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'"));

            int licznikGrup = (int)Erp.Wartosc("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'");
            // The 60-character name is cut to its first 50 characters when stored, so lookups by
            // the cut name find it.
            string grupa = ("Grupa " + Erp.NowyId()).PadRight(60, 'x');
            Assert.True(SGTHelper.DodajGrupeTw(grupa));
            Assert.Equal(licznikGrup, SGTHelper.PobierzGrupaId(grupa.Substring(0, 50)));
            Assert.Equal(grupa.Substring(0, 50), SGTHelper.PobierzGrupaNazwa(licznikGrup));
            Assert.Equal(licznikGrup + 1, Erp.Wartosc("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'"));
            // The same id again breaks the primary key: the error is reported as false.
            Erp.Wykonaj("UPDATE ins_ident SET ido_wartosc = @p0 WHERE ido_nazwa = 'sl_GrupaTw'", licznikGrup);
            Assert.False(SGTHelper.DodajGrupeTw("Inna " + grupa));
            // Sets the counter back to the next free id so later inserts do not collide with the
            // group just added.
            Erp.Wykonaj("UPDATE ins_ident SET ido_wartosc = @p0 WHERE ido_nazwa = 'sl_GrupaTw'", licznikGrup + 1);
        }

        [Fact]
        public void Wyszukiwania_po_nazwie_i_id_daja_wynik_albo_minus_jeden_lub_pusty()
        {
            // The product name contains apostrophes, and the lookup is given that name followed by
            // a space and the new id.
            int tw = Erp.Towar("Wiertło 'fi' 8");
            Assert.Equal(tw, SGTHelper.PobierzIdTowaru("Wiertło 'fi' 8 " + tw));
            Assert.Equal(-1, SGTHelper.PobierzIdTowaru("Nie ma takiego"));
            Assert.Equal(-1, SGTHelper.PobierzIdCechy("Nie ma takiej"));
            Assert.Equal(-1, SGTHelper.PobierzGrupaId("Nie ma takiej"));
            // Lookups that find nothing return -1 for ids and an empty string for names and
            // symbols.
            Assert.Equal("", SGTHelper.PobierzGrupaNazwa(-7));
            Assert.Equal("DOSTAWCA", SGTHelper.PobierzSymbolKh(2));
            Assert.Equal("", SGTHelper.PobierzSymbolKh(-7));
        }

        [Fact]
        public void SprawdzNaJakichZkJestTowar_podaje_tylko_otwarte_zamowienia()
        {
            int tw = Erp.Towar("Na zamówieniu");
            var otwarte = Erp.Dokument(16, nrOryg: "Z/1", pozycje: new[] { (tw, 3m, (string)null) });
            // The ZK with status 8 and the type 2 document both hold the product, but only the
            // open ZK is listed.
            Erp.Dokument(16, status: 8, pozycje: new[] { (tw, 5m, (string)null) });
            Erp.Dokument(2, pozycje: new[] { (tw, 7m, (string)null) });

            var lista = SGTHelper.SprawdzNaJakichZkJestTowar(tw);

            // Each entry is the quantity with four decimals, "szt. na:", the document number and
            // the original number after "|".
            Assert.Equal(new[] { $"3.0000 szt. na: {otwarte.Numer} | Z/1" }, lista);
            Assert.Empty(SGTHelper.SprawdzNaJakichZkJestTowar(-7));
        }

        [Fact]
        public void Operator_szef_uprawnienia_i_magazyn()
        {
            // The default session's operator counts as the boss, with id 1.
            Assert.True(SGTHelper.CzySzef());
            Assert.Equal(1, SGTHelper.PobierzIdSzefa());
            int uz = Erp.NowyId(), upr = Erp.NowyId();
            // The new operator's last column is the warehouse id 2 that PobierzMagazynOperatora
            // returns below.
            Erp.Wykonaj("INSERT INTO pd_Uzytkownik VALUES (@p0, 'Kowal', 'Ewa', @p1, 2)", uz, "Ewa" + uz);
            Erp.Wykonaj("INSERT INTO pd_UzytkUpraw (uzup_UzytkId, uzup_UprawId) VALUES (@p0, @p1)", uz, upr);
            try
            {
                // Logs in as the new operator; finally returns to the default session even if an
                // assertion fails.
                Erp.Sesja("Ewa" + uz);
                Assert.False(SGTHelper.CzySzef());
                Assert.True(SGTHelper.CzyOperatorMaUprawenienie(uz, upr));
                Assert.False(SGTHelper.CzyOperatorMaUprawenienie(uz, upr + 1));
                Assert.Equal(2, SGTHelper.PobierzMagazynOperatora(uz));
                // Operator 1 and an unknown id both give -1 as their warehouse.
                Assert.Equal(-1, SGTHelper.PobierzMagazynOperatora(1));
                Assert.Equal(-1, SGTHelper.PobierzMagazynOperatora(-7));
            }
            finally { Erp.Sesja(); }
        }

        [Fact]
        public void CzyPoprawnyNIP_bez_kresek_demo_i_inny()
        {
            // Dashes are ignored, the literal "demo" is accepted, and 9999999999 is rejected.
            Assert.True(SGTHelper.CzyPoprawnyNIP("1234567890"));
            Assert.True(SGTHelper.CzyPoprawnyNIP("123-45-67-890"));
            Assert.True(SGTHelper.CzyPoprawnyNIP("demo"));
            Assert.False(SGTHelper.CzyPoprawnyNIP("9999999999"));
        }

        [Fact]
        public void Slowniki_formy_platnosci_kategorie_i_magazyny()
        {
            int id = Erp.NowyId();
            // The second payment form, with 2 in its last column, must not appear in the list.
            Erp.Wykonaj("INSERT INTO sl_FormaPlatnosci VALUES (@p0, 'za 21 dni', 21, 0), (@p1, 'kompensata', 0, 2)", id, id + 1);
            Erp.Wykonaj("INSERT INTO sl_Kategoria VALUES (@p0, 'Kategoria testu')", id);
            int mag = Magazyn("TC");

            Assert.Equal(21, SGTHelper.PobierzFormyPlatnosci().Single(f => f.ID == id).Termin);
            Assert.DoesNotContain(SGTHelper.PobierzFormyPlatnosci(), f => f.ID == id + 1);
            Assert.Equal("Kategoria testu", SGTHelper.PobierzKategorieDokumentow().Single(k => k.ID == id).Nazwa);
            Assert.Equal("TC", SGTHelper.PobierzMagazyny().Single(m => m.Id == mag).Symbol);
        }
    }
}

/*
 * Drives the FormKompletowanie window end to end on documents written straight into the test ERP
 * database through Erp. The constructor connects, renews the ERP session as operator Szef and
 * loads the UI settings; Otworz opens each window and records it so Dispose can free it. User
 * input is faked by calling the controls' protected On... methods through Okna, and Okna.ZModalnym
 * closes any modal box a step opens and reports its title. The checks cover scanned counts, row
 * colours, progress, what BazaHelper holds after closing, and settings that change the window's
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using zenrilor.dodatki.gt;

namespace zenrilor.Tests
{
    public class FormKompletowanieTests : IDisposable
    {
        /// <summary>
        /// Barcodes from the sample data: MLOT's code, a second code that counts toward WKR, and
        /// the code of the kit ZESTAW, as the scans below show.
        /// </summary>
        const string MLOT = "5901234123457", WKR_DRUGI = "2000000000015", ZESTAW = "5901234123488";
        /// <summary>
        /// Windows are kept here so Dispose frees them even when an assertion fails partway through
        /// a test.
        /// </summary>
        readonly List<Form> okna = new List<Form>();

        public FormKompletowanieTests()
        {
            Start.Polacz();
            Erp.Sesja();
            UstawieniaUI.PobierzUstawienia();
        }

        public void Dispose()
        {
            foreach (var o in okna) o.Dispose();
        }

        /// <summary>An invoice for the sample customer: MLOT 2 (D-1), WKR 3 (D-2), the kit ZESTAW 1 and the service TRANSP 1.</summary>
        static (int Id, string Numer) Faktura() => Erp.Dokument(2, odbiorca: 1, uwagi: "Uwagi faktury",
            pozycje: new[] { (1, 2m, "D-1"), (2, 3m, "D-2"), (5, 1m, (string)null), (4, 1m, (string)null) });

        FormKompletowanie Otworz(string numer)
        {
            var okno = Program.UtworzOkno(numer);
            okna.Add(okno);
            okno.Show();
            // DoEvents lets the messages queued by Show run before the test reads the controls.
            Application.DoEvents();
            return okno;
        }

        static T K<T>(Form okno, string nazwa) where T : Control => Okna.Kontrolka<T>(okno, nazwa);
        /// <summary>
        /// The grid's DataSource is the window's own row list, so indexes here are the grid's row
        /// order.
        /// </summary>
        static List<PozycjaKompletacji> Wiersze(Form okno) => (List<PozycjaKompletacji>)K<DataGridView>(okno, "dataGridView1").DataSource;
        static decimal[] Zeskanowane(Form okno) => Wiersze(okno).Select(p => p.Zeskanowano).ToArray();
        static Color Kolor(Form okno, int wiersz) => K<DataGridView>(okno, "dataGridView1").Rows[wiersz].DefaultCellStyle.BackColor;

        static void Skanuj(Form okno, string kod, string dostawa = null)
        {
            var kk = K<TextBox>(okno, "textBoxKodKreskowy");
            // A failed scan leaves Nie znaleziono in the box and the next key press clears it, so
            // a key is pressed before the code is put in.
            Okna.Klawisz(kk, Keys.A);
            kk.Text = kod;
            // Enter submits the code; the delivery-code box is filled the same way only when a
            // delivery code is given.
            Okna.Klawisz(kk, Keys.Enter);
            if (dostawa == null) return;
            var kd = K<TextBox>(okno, "textBoxKodDostawy");
            Okna.Klawisz(kd, Keys.A);
            kd.Text = dostawa;
            Okna.Klawisz(kd, Keys.Enter);
        }

        static void Zaznacz(Form okno, int wiersz)
        {
            var grid = K<DataGridView>(okno, "dataGridView1");
            // Setting CurrentCell alone does not raise CellClick, so the click handler is called
            // directly for column 0 of that row.
            grid.CurrentCell = grid.Rows[wiersz].Cells[0];
            Okna.Zdarzenie(grid, "OnCellClick", new DataGridViewCellEventArgs(0, wiersz));
        }

        [Fact]
        public void Start_otwiera_dokument_z_naglowkiem_kontrahentem_i_pozycjami()
        {
            var dok = Faktura();
            var okno = Otworz(dok.Numer);

            Assert.Equal(dok.Numer, K<Label>(okno, "labelNumer").Text);
            Assert.Equal(("MAG", "Tester", "Uwagi faktury"), (K<Label>(okno, "labelMagazyn").Text, K<Label>(okno, "labelWystawil").Text, K<Label>(okno, "labelDokUwagi").Text));
            Assert.Equal(("Odbiorca Sp. z o.o.", "ul. Kwiatowa 5 3", "00-001 Warszawa", "22 111 22 33 biuro@odbiorca.example"),
                (K<Label>(okno, "labelKhNazwa").Text, K<Label>(okno, "labelKhUlica").Text, K<Label>(okno, "labelKhKodMiasto").Text, K<Label>(okno, "labelKhTelefonEmail").Text));
            // Four invoice lines become six rows: the kit ZESTAW is followed by its components,
            // indented by three spaces, with the amounts for one kit (MLOT 1, WKR 2).
            Assert.Equal(new[] { "MLOT", "WKR", "ZESTAW", "   MLOT", "   WKR", "TRANSP" }, Wiersze(okno).Select(p => p.Symbol));
            Assert.Equal(new[] { 2m, 3m, 1m, 1m, 2m, 1m }, Wiersze(okno).Select(p => p.Ilosc));
            Assert.Equal(("D-1", "opis MLOT", "Regał A1", "DOSTAWCA", "Narzędzia ręczne", "PRODUCENT"),
                (Wiersze(okno)[0].KodDostawy, Wiersze(okno)[0].OpisPozycji, Wiersze(okno)[0].PW1, Wiersze(okno)[0].Dostawca, Wiersze(okno)[0].Grupa, Wiersze(okno)[0].Producent));
            // The service TRANSP needs no scan: it starts fully counted, marked Automatyczne and
            // light green.
            Assert.Equal((1m, RodzajZatwierdzenia.Automatyczne), (Wiersze(okno)[5].Zeskanowano, Wiersze(okno)[5].RodzajZatwierdzenia));
            Assert.Equal(Color.LightGreen, Kolor(okno, 5));
            Assert.Equal(new[] { "R", "Symbol", "Nazwa", "Jm.", "Zeskanowano", "Ilość" }, K<DataGridView>(okno, "dataGridView1").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

            var mm = Erp.Dokument(9, odbiorca: 2, pozycje: new[] { (3, 5m, (string)null) });
            // For this type 9 document with recipient 2 the contractor name shows a warehouse.
            Assert.Equal("Magazyn SKL", K<Label>(Otworz(mm.Numer), "labelKhNazwa").Text);

            FormKompletowanie brak = null;
            // An unknown number yields one modal box and no window.
            Assert.Single(Okna.ZModalnym(() => brak = Program.UtworzOkno("XX 0/0")));
            Assert.Null(brak);
        }

        [Fact]
        public void Skanowanie_kodem_drugim_kodem_symbolem_i_symbolem_dostawcy_z_postepem_i_kolorami()
        {
            var okno = Otworz(Faktura().Numer);

            Skanuj(okno, MLOT);
            // One MLOT scan: row 0 goes to 1 of 2 and turns light yellow, the labels show the
            // product with its D-1 delivery, and the input box is emptied.
            Assert.Equal(new[] { 1m, 0m, 0m, 0m, 0m, 1m }, Zeskanowane(okno));
            Assert.Equal(Color.LightYellow, Kolor(okno, 0));
            Assert.Equal(("MLOT - Młotek stalowy 500 g", MLOT, "D-1", 1m),
                (K<Label>(okno, "labelSymbolNazwa").Text, K<Label>(okno, "labelKodKreskowy").Text, K<Label>(okno, "labelKodDostawy").Text, K<NumericUpDown>(okno, "numericILosc").Value));
            Assert.Equal("", K<TextBox>(okno, "textBoxKodKreskowy").Text);

            Skanuj(okno, WKR_DRUGI);
            Skanuj(okno, "wkr");
            Skanuj(okno, "D-MLOT-01");
            // The second code, the symbol typed in lower case, and D-MLOT-01 each count one unit,
            // toward WKR, WKR and MLOT.
            Assert.Equal(new[] { 2m, 2m, 0m, 0m, 0m, 1m }, Zeskanowane(okno));
            Assert.Equal(Color.LightGreen, Kolor(okno, 0));
            // Progress 50 matches 5 counted of 10 ordered over all six rows: 2+2+0+0+0+1 of
            // 2+3+1+1+2+1.
            Assert.Equal(50, K<ProgressBar>(okno, "progressBar1").Value);

            Skanuj(okno, "XYZ");
            var kk = K<TextBox>(okno, "textBoxKodKreskowy");
            // An unknown code leaves every count as it was and shows the message in dark red in
            // the input box.
            Assert.Equal(("Nie znaleziono", Color.DarkRed), (kk.Text, kk.ForeColor));
            Assert.Equal(new[] { 2m, 2m, 0m, 0m, 0m, 1m }, Zeskanowane(okno));
            Okna.Klawisz(kk, Keys.D5);
            Assert.Equal("", kk.Text);
        }

        [Fact]
        public void Nadmiarowe_skanowanie_koloruje_wiersz_a_postep_nie_przekracza_100()
        {
            var okno = Otworz(Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (1, 1m, (string)null) }).Numer);
            Skanuj(okno, MLOT);
            Assert.Equal(Color.LightGreen, Kolor(okno, 0));
            Skanuj(okno, MLOT);
            Assert.Equal(2m, Wiersze(okno)[0].Zeskanowano);
            // Ordered 1, scanned 2: the row turns orange for the surplus, while progress stops at
            // 100 instead of 200.
            Assert.Equal(Color.Orange, Kolor(okno, 0));
            Assert.Equal(100, K<ProgressBar>(okno, "progressBar1").Value);
        }

        [Fact]
        public void Komplet_i_jego_skladniki_licza_sie_nawzajem()
        {
            var okno = Otworz(Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (5, 2m, (string)null) }).Numer);
            // Two kits need 2 MLOT and 4 WKR, listed after the kit row.
            Assert.Equal(new[] { 2m, 2m, 4m }, Wiersze(okno).Select(p => p.Ilosc));

            Skanuj(okno, MLOT);
            Skanuj(okno, MLOT);
            Assert.Equal(new[] { 0m, 2m, 0m }, Zeskanowane(okno));
            Skanuj(okno, "WKR");
            Skanuj(okno, "WKR");
            Skanuj(okno, "WKR");
            // The kit row shows whole kits its components make up: 2 MLOT and 3 WKR against 1 and
            // 2 per kit give min(2/1, 3/2) rounded down, which is 1.
            Assert.Equal(new[] { 1m, 2m, 3m }, Zeskanowane(okno));

            Skanuj(okno, ZESTAW);
            // After the kit itself is scanned every row equals its quantity: 2 kits, 2 MLOT, 4
            // WKR.
            Assert.Equal(new[] { 2m, 2m, 4m }, Zeskanowane(okno));
            Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(Color.LightGreen, Kolor(okno, i)));

            // Two of a kit holding one ZESTAW need two ZESTAW, so two MLOT and four WKR.
            int zewnetrzny = Erp.Towar("Komplet w komplecie", rodzaj: 8);
            // Makes the new product a kit holding one of product 5, the kit ZESTAW.
            Erp.Wykonaj("INSERT INTO tw_Skladnik (sk_IdKomplet, sk_IdTowar, sk_Ilosc) VALUES (@p0, 5, 1)", zewnetrzny);
            okno = Otworz(Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (zewnetrzny, 2m, (string)null) }).Numer);
            // The inner kit is row 1, and its own component amounts are read from that row's
            // Skladniki.
            Assert.Equal(new[] { 2m, 4m }, Wiersze(okno)[1].Skladniki.Select(p => p.Ilosc));
        }

        [Fact]
        public void Tryb_kodu_dostawy_wymaga_obu_kodow()
        {
            var okno = Otworz(Faktura().Numer);
            K<CheckBox>(okno, "checkBoxKodDostawy").Checked = true;

            var kk = K<TextBox>(okno, "textBoxKodKreskowy");
            kk.Text = MLOT;
            Okna.Klawisz(kk, Keys.Enter);
            // With the delivery-code mode on, Enter on a barcode alone counts nothing.
            Assert.Equal(0m, Wiersze(okno)[0].Zeskanowano);

            Skanuj(okno, MLOT, "D-2");
            // MLOT with the delivery code of the WKR line finds no match, and both boxes report
            // it.
            Assert.Equal(("Nie znaleziono", "Nie znaleziono"), (kk.Text, K<TextBox>(okno, "textBoxKodDostawy").Text));
            Skanuj(okno, MLOT, "D-1");
            Assert.Equal(new[] { 1m, 0m, 0m, 0m, 0m, 1m }, Zeskanowane(okno));
            // The matching pair counts one MLOT and empties both boxes.
            Assert.Equal(("", ""), (kk.Text, K<TextBox>(okno, "textBoxKodDostawy").Text));
        }

        [Fact]
        public void Reczne_zatwierdzenie_zaznaczonej_pozycji_i_jego_blokada()
        {
            var okno = Otworz(Faktura().Numer);
            Zaznacz(okno, 0);
            Skanuj(okno, "WKR");
            // Scanning WKR while row 0 is selected moves the selection to WKR and suggests 2, the
            // 3 ordered minus the 1 just scanned.
            Assert.Equal(("WKR - Wkrętak płaski 6 mm", 2m, 1), (K<Label>(okno, "labelSymbolNazwa").Text, K<NumericUpDown>(okno, "numericILosc").Value, K<DataGridView>(okno, "dataGridView1").CurrentRow.Index));

            K<Button>(okno, "buttonZatwierdz").PerformClick();
            // The button adds the suggested 2 to the selected WKR row, giving 3, and marks it
            // Reczne; MLOT is untouched.
            Assert.Equal((0m, 3m, RodzajZatwierdzenia.Reczne), (Wiersze(okno)[0].Zeskanowano, Wiersze(okno)[1].Zeskanowano, Wiersze(okno)[1].RodzajZatwierdzenia));

            try
            {
                UstawieniaUI.KonfiguracjaKompletacji.PodpowiadajIloscPrzyRecznymZatwierdzaniu = false;
                Zaznacz(okno, 0);
                // Without the suggestion the quantity falls back to 1, which the button then adds
                // to MLOT.
                Assert.Equal(1m, K<NumericUpDown>(okno, "numericILosc").Value);
                K<Button>(okno, "buttonZatwierdz").PerformClick();
                Assert.Equal((1m, 3m), (Wiersze(okno)[0].Zeskanowano, Wiersze(okno)[1].Zeskanowano));
                UstawieniaUI.KonfiguracjaKompletacji.ZablokujReczneZatwierdzanie = true;
                // With manual confirmation blocked the button shows one message box and counts
                // nothing.
                Assert.Single(Okna.ZModalnym(() => K<Button>(okno, "buttonZatwierdz").PerformClick()));
                Assert.Equal(1m, Wiersze(okno)[0].Zeskanowano);
            }
            finally { UstawieniaUI.PobierzUstawienia(); }
        }

        [Fact]
        public void Na_przyjeciu_skanowany_towar_pokazuje_otwarte_zamowienia()
        {
            int jeden = Erp.Towar("Na jednym ZK", kod: "T1-" + Erp.NowyId()), dwa = Erp.Towar("Na dwóch ZK", kod: "T2-" + Erp.NowyId());
            // Product jeden is on one type 16 document with 4 units and dwa is on two; the window
            // opens on a type 10 document holding both.
            var zk = Erp.Dokument(16, odbiorca: 1, nrOryg: "ZO/1", pozycje: new[] { (jeden, 4m, (string)null), (dwa, 1m, (string)null) });
            Erp.Dokument(16, odbiorca: 1, pozycje: new[] { (dwa, 2m, (string)null) });
            var okno = Otworz(Erp.Dokument(10, odbiorca: 2, pozycje: new[] { (jeden, 4m, (string)null), (dwa, 3m, (string)null) }).Numer);
            var komunikat = K<Label>(okno, "labelKomunikat");

            // Towar gives each product the symbol S plus its id, and scanning that symbol finds
            // it.
            Skanuj(okno, "S" + jeden);
            Assert.Equal($"Na zamówieniu: 4.0000 szt. na: {zk.Numer} | ZO/1", komunikat.Text);
            // With one order the message names it by number and original number, and clicking it
            // opens no box.
            Assert.Empty(Okna.ZModalnym(() => Okna.Zdarzenie(komunikat, "OnClick", EventArgs.Empty)));

            Skanuj(okno, "S" + dwa);
            Assert.StartsWith("Na [2] zamówieniach", komunikat.Text);
            // With two orders the message gives their count, and a click opens one window.
            Assert.Single(Okna.ZModalnym(() => Okna.Zdarzenie(komunikat, "OnClick", EventArgs.Empty)));
        }

        [Fact]
        public void Zamkniecie_zapisuje_a_ponowne_otwarcie_przywraca_a_komplet_konczy_kompletacje()
        {
            var dok = Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (1, 2m, "D-1"), (4, 1m, (string)null) });
            var okno = Otworz(dok.Numer);
            Skanuj(okno, MLOT);
            // The first scan already saves the record as Rozpoczeta, with the session's operator
            // and a start time.
            var rozpoczeta = BazaHelper.PobierzKompletacje_ByIdDokSub(dok.Id);
            Assert.Equal((Status.Rozpoczeta, "Szef"), (rozpoczeta.Status, rozpoczeta.Operator));
            Assert.NotNull(rozpoczeta.CzasRozpoczecia);
            K<TextBox>(okno, "textBoxUwagiKompletacji").Text = "brak jednego młotka";
            okno.Close();

            var wstrzymana = BazaHelper.PobierzKompletacje_ByIdDokSub(dok.Id);
            // Closing with MLOT half done saves Wstrzymana with the notes and both lines; MLOT
            // keeps D-1, 1 of 2 and Czytnik.
            Assert.Equal((Status.Wstrzymana, "brak jednego młotka", 2), (wstrzymana.Status, wstrzymana.Uwagi, wstrzymana.Pozycje.Count));
            var mlot = wstrzymana.Pozycje.Single(p => p.SymbolTwERP == "MLOT");
            Assert.Equal(("D-1", 1m, 2m, RodzajZatwierdzenia.Czytnik), (mlot.NrPartii, mlot.Zeskanowano, mlot.Ilosc, mlot.RodzajZatwierdzenia));

            okno = Otworz(dok.Numer);
            // Reopening restores the counts, with TRANSP again counted automatically, and the
            // notes.
            Assert.Equal(new[] { 1m, 1m }, Zeskanowane(okno));
            Assert.Equal("brak jednego młotka", K<TextBox>(okno, "textBoxUwagiKompletacji").Text);
            Skanuj(okno, MLOT);
            // The licence row exists only while the session is renewed and the window closed;
            // finally deletes it and renews the session so later tests run without it.
            Erp.Wykonaj("INSERT INTO pd_Licencja (lic_Produkt) VALUES ('Pakiet niebieski')");
            try
            {
                Erp.Sesja();
                okno.Close();
            }
            finally
            {
                Erp.Wykonaj("DELETE FROM pd_Licencja WHERE lic_Produkt = 'Pakiet niebieski'");
                Erp.Sesja();
            }

            var skompletowana = BazaHelper.PobierzKompletacje_ByIdDokSub(dok.Id);
            Assert.Equal(Status.Skompletowana, skompletowana.Status);
            Assert.Equal(rozpoczeta.CzasRozpoczecia, skompletowana.CzasRozpoczecia);
            Assert.True(skompletowana.CzasZakonczenia >= skompletowana.CzasRozpoczecia);
            // The finished record keeps the first start time, and CzasOperacji must equal the
            // seconds from start to end within 1.
            Assert.Equal((int)(skompletowana.CzasZakonczenia.Value - skompletowana.CzasRozpoczecia.Value).TotalSeconds, skompletowana.CzasOperacji, 1.0);
            // The status is also written to the document's own field in the ERP database.
            Assert.Equal("Skompletowana", Erp.Wartosc("SELECT pw_Wartosc FROM dok_PoleWlasne WHERE pw_DokId = @p0", dok.Id));
        }

        [Fact]
        public void Ustawienia_tylko_dla_szefa_a_po_powrocie_okno_je_stosuje()
        {
            var okno = Otworz(Faktura().Numer);
            var przycisk = K<Button>(okno, "buttonUstawienia");
            try
            {
                Erp.Sesja("Magazynier");
                // As operator Magazynier the button opens only a box titled Kompletacja, not the
                // settings window.
                Assert.Equal(new[] { "Kompletacja" }, Okna.ZModalnym(() => przycisk.PerformClick()));
                Erp.Sesja();
                // As Szef the settings window opens; its header checkbox is cleared before it
                // closes, and the grid then hides its column headers.
                var tytuly = Okna.ZModalnym(() => przycisk.PerformClick(), f => K<CheckBox>(f, "checkBoxPokazHeaderDgv").Checked = false);
                Assert.Equal(new[] { "Ustawienia okna kompletowania" }, tytuly);
                Assert.False(K<DataGridView>(okno, "dataGridView1").ColumnHeadersVisible);
            }
            finally
            {
                Erp.Sesja();
                // The header setting is put back and saved so later tests start from it.
                UstawieniaUI.KonfiguracjaKompletacji.DgvPokazujHeader = true;
                UstawieniaUI.ZapiszUstawienia();
            }
        }
    }
}

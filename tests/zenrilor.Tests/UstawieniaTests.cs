/*
 * UI and settings tests for the completion settings window, the completion window and
 * UstawieniaUI's loading, saving, repair and start counter, plus Priorytet ordering and Logger
 * output. The constructor connects, opens a session and keeps the text of both settings files, and
 * Dispose writes that text back and reloads it, so every test can change the settings freely.
 * Controls are found by name through Okna.Kontrolka and driven with PerformClick or property
 * setters. Modal dialogs are captured with Okna.ZModalnym, so a test can count them without
 * blocking.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using zenrilor.dodatki.gt;
using zenrilor.dodatki.gt.Klasy;
using zenrilor.dodatki.gt.Properties;

namespace zenrilor.Tests
{
    /// <summary>Each test keeps the settings files as it found them, the trial counter included.</summary>
    public class UstawieniaTests : IDisposable
    {
        /// <summary>
        /// The two settings files whose text is kept at construction and written back on Dispose.
        /// </summary>
        readonly string[] pliki = { UstawieniaGlobalne.PlikUstawienMainUI, UstawieniaGlobalne.PlikUstawienKompletacjiUI };
        /// <summary>
        /// Same order as pliki, so kopie[i] is the saved text of pliki[i].
        /// </summary>
        readonly string[] kopie;

        public UstawieniaTests()
        {
            Start.Polacz();
            Erp.Sesja();
            kopie = pliki.Select(File.ReadAllText).ToArray();
        }

        public void Dispose()
        {
            for (int i = 0; i < pliki.Length; i++) File.WriteAllText(pliki[i], kopie[i]);
            // Reloads after the files are written back so the static UstawieniaUI state matches
            // them again.
            UstawieniaUI.PobierzUstawienia();
        }

        static T K<T>(Form okno, string nazwa) where T : Control => Okna.Kontrolka<T>(okno, nazwa);

        static FormUstawieniaKompletowanie Okno()
        {
            var okno = new FormUstawieniaKompletowanie();
            // The form is shown before it is returned, so tests act on a displayed window.
            okno.Show();
            return okno;
        }

        /// <summary>
        /// Selects the item whose Nazwa matches; Single throws if the list has no such column or
        /// more than one.
        /// </summary>
        static void Wybierz(ListBox lista, string nazwa) => lista.SelectedItem = lista.Items.Cast<KolumnaKompletacjaUI>().Single(k => k.Nazwa == nazwa);
        static string[] Wybrane(Form okno) => K<ListBox>(okno, "listBoxWybrane").Items.Cast<KolumnaKompletacjaUI>().Select(k => k.Nazwa).ToArray();

        [Fact]
        public void Okno_ustawien_zapisuje_kazda_zmiane_od_razu_i_pokazuje_ja_po_ponownym_otwarciu()
        {
            using (var okno = Okno())
            {
                Wybierz(K<ListBox>(okno, "listBoxDostepne"), "Grupa");
                K<Button>(okno, "buttonPrzenies").PerformClick();
                // Moving a column appends it at the end of the chosen list (index 6) and takes it
                // out of the available list.
                Assert.Equal(new[] { "Rodzaj", "Symbol", "Nazwa", "Jm.", "Zeskanowano", "Ilość", "Grupa" }, Wybrane(okno));
                Assert.DoesNotContain(K<ListBox>(okno, "listBoxDostepne").Items.Cast<KolumnaKompletacjaUI>(), k => k.Nazwa == "Grupa");

                var wybrane = K<ListBox>(okno, "listBoxWybrane");
                // Down on the last item leaves Grupa at index 6.
                wybrane.SelectedIndex = 6;
                K<Button>(okno, "buttonDown").PerformClick();
                Assert.Equal("Grupa", Wybrane(okno)[6]);
                // Up swaps Grupa with Ilość, giving Grupa at 5 and Ilość at 6.
                K<Button>(okno, "buttonUp").PerformClick();
                Assert.Equal(new[] { "Ilość", "Grupa" }, Wybrane(okno).Skip(5).Reverse());
                // The moved column stays selected, so it moves on with each press.
                K<Button>(okno, "buttonUp").PerformClick();
                Assert.Equal("Grupa", Wybrane(okno)[4]);
                K<Button>(okno, "buttonDown").PerformClick();
                Assert.Equal(new[] { "Zeskanowano", "Grupa", "Ilość" }, Wybrane(okno).Skip(4));
                // Up on the first item leaves Rodzaj at index 0.
                wybrane.SelectedIndex = 0;
                K<Button>(okno, "buttonUp").PerformClick();
                Assert.Equal("Rodzaj", Wybrane(okno)[0]);

                Wybierz(wybrane, "Grupa");
                K<TextBox>(okno, "textBoxNaglowekKolumny").Text = "Grp";
                K<NumericUpDown>(okno, "numericUpDownSzerokoscKolumny").Value = 42;
                K<RadioButton>(okno, "radioButtonWyrownanieDoPrawej").Checked = true;
                // The colour is set to red directly in the configuration, so the default-colour
                // button must clear it; the check below expects null.
                UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Single(k => k.Symbol == "Grupa").Color = System.Drawing.Color.Red.ToArgb();
                K<Button>(okno, "buttonDomyslnyKolor").PerformClick();
                K<ComboBox>(okno, "comboBoxRozmiarCzcionki").SelectedItem = "14";
                foreach (var nazwa in new[] { "checkBoxPogrubienie", "checkBoxPokazHeaderDgv", "checkBoxPokazujDaneKontrahenta", "checkBoxBlokadaRecznegoZatwierdzania",
                    "checkBoxSprawdzajNaZK", "checkBoxPodpowiadajIloscPrzyRecznymZatwierdzaniu", "checkBoxUslugiAutomatycznieJakoSkompletowane" })
                {
                    // Flips each of the seven checkboxes from whatever state the saved settings
                    // gave them.
                    K<CheckBox>(okno, nazwa).Checked = !K<CheckBox>(okno, nazwa).Checked;
                }
                okno.Close();
            }

            // Defaults are loaded into memory and the files are read again, so the values below
            // can only come from what the window saved while it was open.
            UstawieniaUI.ZaladujDomyslnaKonfiguracjeKompletacjaUI();
            UstawieniaUI.PobierzUstawienia();
            var konf = UstawieniaUI.KonfiguracjaKompletacji;
            // After the moves Grupa sits at index 5, with header "Grp", width 42, right alignment
            // and no colour.
            var grupa = konf.KolumnyForm[5];
            Assert.Equal(("Grupa", "Grp", 42f, EKolumnaWyrownanie.Prawo, (int?)null), (grupa.Symbol, grupa.NazwaWyswietlana, grupa.FillWidth, grupa.Wyrownanie, grupa.Color));
            Assert.Equal((14, true, false, false, true, false, false, false),
                (konf.DgvRowsFontSize, konf.DgvRowsFontBold, konf.DgvPokazujHeader, konf.PokazujDaneKontrahenta, konf.ZablokujReczneZatwierdzanie,
                 konf.SprawdzajNaZkPodczasSkanowania, konf.PodpowiadajIloscPrzyRecznymZatwierdzaniu, konf.UslugiOznaczJakoSkompletowane));

            using (var okno = Okno())
            {
                // A newly opened window shows the saved font size, bold flag, header flag and
                // column order.
                Assert.Equal(("14", true, false), (K<ComboBox>(okno, "comboBoxRozmiarCzcionki").Text, K<CheckBox>(okno, "checkBoxPogrubienie").Checked, K<CheckBox>(okno, "checkBoxPokazHeaderDgv").Checked));
                Assert.Equal("Grupa", Wybrane(okno)[5]);
            }
        }

        [Fact]
        public void Okno_kompletowania_pokazuje_ustawienia()
        {
            var konf = UstawieniaUI.KonfiguracjaKompletacji;
            var grupa = KolumnaKompletacjaUI.Wszystkie().Single(k => k.Symbol == "Grupa");
            grupa.NazwaWyswietlana = "Grp";
            grupa.Wyrownanie = EKolumnaWyrownanie.Prawo;
            grupa.Color = System.Drawing.Color.Blue.ToArgb();
            // Only three columns are kept, so the grid headers below are exactly Symbol, the
            // renamed group and the description.
            konf.KolumnyForm = new System.Collections.Generic.List<KolumnaKompletacjaUI> { KolumnaKompletacjaUI.SymbolPoz, grupa, KolumnaKompletacjaUI.OpisPozycji };
            konf.DgvRowsFontSize = 14;
            konf.DgvRowsFontBold = true;
            konf.DgvPokazujHeader = false;
            konf.PokazujDaneKontrahenta = false;
            konf.UslugiOznaczJakoSkompletowane = false;
            UstawieniaUI.ZapiszUstawienia();
            try
            {
                // A sales document with two positions, product ids 1 and 4, opened in the
                // completion window.
                using (var okno = Program.UtworzOkno(Erp.Dokument(2, odbiorca: 1, pozycje: new[] { (1, 1m, (string)null), (4, 1m, (string)null) }).Numer))
                {
                    okno.Show();
                    var grid = K<DataGridView>(okno, "dataGridView1");
                    var kolumna = grid.Columns["Grupa"];
                    Assert.Equal(new[] { "Symbol", "Grp", "Opis poz." }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    Assert.Equal((DataGridViewContentAlignment.MiddleRight, System.Drawing.Color.Blue.ToArgb()), (kolumna.DefaultCellStyle.Alignment, kolumna.DefaultCellStyle.ForeColor.ToArgb()));
                    Assert.Equal("Narzędzia ręczne", grid.Rows[0].Cells["Grupa"].FormattedValue);
                    Assert.Equal("opis MLOT", grid.Rows[0].Cells["OpisPozycji"].FormattedValue);
                    // Font size 14 and bold come from the settings, and the grid header and
                    // contractor name label are hidden.
                    Assert.Equal((14f, true, false, false), (grid.DefaultCellStyle.Font.Size, grid.DefaultCellStyle.Font.Bold, grid.ColumnHeadersVisible, K<Label>(okno, "labelKhNazwa").Visible));
                    // With UslugiOznaczJakoSkompletowane off, the second position starts with
                    // nothing scanned.
                    Assert.Equal(0m, ((System.Collections.Generic.List<PozycjaKompletacji>)grid.DataSource)[1].Zeskanowano);
                }
            }
            finally
            {
                // Resets the column's display name, alignment and colour so later tests see the
                // defaults.
                grupa.NazwaWyswietlana = grupa.Nazwa;
                grupa.Wyrownanie = EKolumnaWyrownanie.Lewo;
                grupa.Color = null;
            }
        }

        [Fact]
        public void Ostatniej_wybranej_kolumny_nie_mozna_usunac()
        {
            UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm = new System.Collections.Generic.List<KolumnaKompletacjaUI> { KolumnaKompletacjaUI.Zeskanowano, KolumnaKompletacjaUI.Ilosc };
            UstawieniaUI.ZapiszUstawienia();
            using (var okno = Okno())
            {
                Wybierz(K<ListBox>(okno, "listBoxWybrane"), "Ilość");
                // Removing one of two columns works.
                K<Button>(okno, "buttonWroc").PerformClick();
                Assert.Equal(new[] { "Zeskanowano" }, Wybrane(okno));
                Wybierz(K<ListBox>(okno, "listBoxWybrane"), "Zeskanowano");
                // Removing the last column opens exactly one modal dialog and leaves the list
                // unchanged.
                Assert.Single(Okna.ZModalnym(() => K<Button>(okno, "buttonWroc").PerformClick()));
                Assert.Equal(new[] { "Zeskanowano" }, Wybrane(okno));
            }
        }

        [Fact]
        public void ZapiszUstawienia_i_PobierzUstawienia_oddaja_filtry_i_pliki()
        {
            UstawieniaUI.Status = Status.Rozpoczeta;
            UstawieniaUI.Priorytet = Priorytet.Wysoki;
            UstawieniaUI.Dok_NieStarszeNiz = 7;
            UstawieniaUI.KonfiguracjaMain.AutoRefresh = 15;
            UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontSize = 16;
            // The filters are saved here, and Dispose restores only the two settings files, so
            // finally saves them back to their defaults.
            UstawieniaUI.ZapiszUstawienia();
            try
            {
                UstawieniaUI.Status = null;
                UstawieniaUI.Priorytet = null;
                UstawieniaUI.Dok_NieStarszeNiz = 30;
                // Memory is reset to other values and defaults before reading back, so the
                // asserted values can only come from storage.
                UstawieniaUI.ZaladujDomyslnaKonfiguracjeMainUI();
                UstawieniaUI.ZaladujDomyslnaKonfiguracjeKompletacjaUI();

                UstawieniaUI.PobierzUstawienia();
                Assert.Equal((Status.Rozpoczeta, Priorytet.Wysoki, 7), (UstawieniaUI.Status, UstawieniaUI.Priorytet, UstawieniaUI.Dok_NieStarszeNiz));
                Assert.Equal((15, 16), (UstawieniaUI.KonfiguracjaMain.AutoRefresh, UstawieniaUI.KonfiguracjaKompletacji.DgvRowsFontSize));

                // A stored value that no entry has reads as null and is saved back as Wszystkie.
                Settings.Default.Status = 12345;
                UstawieniaUI.PobierzUstawienia();
                Assert.Null(UstawieniaUI.Status);
                UstawieniaUI.ZapiszUstawienia();
                Assert.Equal(Status.Wszystkie.Wartosc, Settings.Default.Status);
            }
            finally
            {
                UstawieniaUI.Status = Status.Wszystkie;
                UstawieniaUI.Priorytet = Priorytet.Wszystkie;
                UstawieniaUI.Dok_NieStarszeNiz = 30;
                UstawieniaUI.ZapiszUstawienia();
            }
        }

        [Fact]
        public void Bez_plikow_laduja_sie_domyslne_a_NaprawPlikiUstawien_je_zapisuje()
        {
            // With both files deleted, loading falls back to the defaults of each configuration.
            foreach (var p in pliki) File.Delete(p);
            UstawieniaUI.PobierzUstawienia();
            Assert.Equal(KolumnaMainUI.Domyslne(), UstawieniaUI.KonfiguracjaMain.KolumnyMainForm);
            Assert.Equal(DokumentInfoUI.Domyslne(), UstawieniaUI.KonfiguracjaMain.DokumentyMainForm);
            Assert.Equal(new[] { "Rodzaj", "Symbol", "Nazwa", "Jm", "Zeskanowano", "Ilosc" }, UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Select(k => k.Symbol));

            UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.RemoveAt(0);
            UstawieniaUI.KonfiguracjaMain.DgvRowsFontSize = 20;
            UstawieniaUI.ZapiszUstawienia();
            // After a changed configuration is saved, NaprawPlikiUstawien rewrites the files, and
            // memory is then cleared, so reading back gives the defaults: 6 columns and font size
            // 10.
            UstawieniaUI.NaprawPlikiUstawien();
            UstawieniaUI.ZaladujDomyslnaKonfiguracjeKompletacjaUI();
            UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Clear();

            UstawieniaUI.PobierzUstawienia();
            Assert.Equal(6, UstawieniaUI.KonfiguracjaKompletacji.KolumnyForm.Count);
            Assert.Equal(10, UstawieniaUI.KonfiguracjaMain.DgvRowsFontSize);
        }

        [Fact]
        public void Kazde_uruchomienie_sie_liczy_a_od_dziesiatego_start_odmawia()
        {
            UstawieniaUI.PobierzUstawienia();
            int start = UstawieniaUI.KonfiguracjaMain.RdmCount;
            // The saved counter must be between 1 and 9 when the test starts, or the launches left
            // cannot be counted.
            Assert.InRange(start, 1, 9);
            UstawieniaUI.DopiszUruchomienie();
            UstawieniaUI.PobierzUstawienia();
            Assert.Equal(start + 1, UstawieniaUI.KonfiguracjaMain.RdmCount);

            // The loop relies on DopiszUruchomienie also raising the in-memory RdmCount; the demo
            // stays active on every count below 9.
            while (UstawieniaUI.KonfiguracjaMain.RdmCount < 9)
            {
                Assert.True(UstawieniaUI.CzyDemoAktywne());
                UstawieniaUI.DopiszUruchomienie();
            }
            Assert.True(UstawieniaUI.CzyDemoAktywne());
            bool uruchomiono = true;
            // At count 9, Program.Polacz shows one modal dialog and returns false, and the demo
            // then reports inactive.
            Assert.Single(Okna.ZModalnym(() => uruchomiono = Program.Polacz()));
            Assert.False(uruchomiono);
            Assert.False(UstawieniaUI.CzyDemoAktywne());
        }

        [Fact]
        public void Priorytety_sortuja_sie_od_najpilniejszego()
        {
            // Sorting by name shuffles the entries, and sorting by their own comparison must give
            // back Lista's order.
            var wymieszane = Priorytet.Lista().OrderBy(p => p.Nazwa).ToList();
            Assert.Equal(Priorytet.Lista(), wymieszane.OrderBy(p => p).ToList());
            // Comparing with null gives -1, so an entry sorts before null.
            Assert.Equal(-1, Priorytet.Zwykly.CompareTo(null));
            Assert.Equal(Priorytet.Wszystkie, Priorytet.ListaFiltrowania().Single(p => p.Wartosc == 999));
        }

        [Fact]
        public void Logger_zapisuje_linie_w_folderze_logow()
        {
            // A new Guid makes the marker unique, so exactly one log file contains it.
            string znacznik = "wpis " + Guid.NewGuid();
            Logger.ZapiszLog(znacznik, "druga linia");
            var plik = Directory.GetFiles(UstawieniaGlobalne.FolderLogiAplikacji).Single(f => File.ReadAllText(f).Contains(znacznik));
            // The two arguments are written as consecutive lines, starting at the marker.
            Assert.Equal(new[] { znacznik, "druga linia" }, File.ReadAllLines(plik).SkipWhile(l => l != znacznik).Take(2));
        }
    }
}

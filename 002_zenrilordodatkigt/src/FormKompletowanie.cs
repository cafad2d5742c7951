/*
 * Shows one ERP document as a grid of lines to pick, with a kit's components as rows of their own,
 * and records how much of each line has been scanned or approved by hand. On load the settings
 * shape the grid, the document's lines are read into Pozycje and bound to it, and any saved counts
 * for the document are replayed through AktualizujListe before the rows are coloured. Scans arrive
 * by pressing Enter in the barcode box, or in the delivery-code box when that is enabled. Manual
 * approval goes through buttonZatwierdz. Pozycje, PozycjaWybrana and the BylZapis and BylaEdycja
 * flags carry state between these handlers, and closing writes the picking back only when
 * BylaEdycja is set.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    public partial class FormKompletowanie : Form
    {
        /// <summary>
        /// Opened in PobierzDaneDokumentu and closed there once its lines have been read into
        /// Pozycje.
        /// </summary>
        InsERT.SuDokument dok;
        /// <summary>
        /// This is the grid's DataSource, so index i here is row i in the grid; ZaznaczPozycje,
        /// KolorujDGV and the cell click rely on that match.
        /// </summary>
        List<PozycjaKompletacji> Pozycje = new List<PozycjaKompletacji>();
        PozycjaMainDgv InfoDokKompletowany;
        /// <summary>
        /// Set by RozpoczetoKompletacje; manual approval calls that method only while this is
        /// false, so the record is started at most once per form.
        /// </summary>
        bool BylZapis = false;
        /// <summary>
        /// Decides whether closing saves anything; the load handler clears it after the saved
        /// counts are replayed.
        /// </summary>
        bool BylaEdycja = false;
        /// <summary>
        /// Listed one per line by labelKomunikat_Click.
        /// </summary>
        List<string> ListaZkNaKotrychJestSkanowanyTowar = new List<string>();
        /// <summary>
        /// The line last chosen, compared by reference; manual approval acts on it and KolorujDGV
        /// makes its row current again.
        /// </summary>
        PozycjaKompletacji PozycjaWybrana;

        public FormKompletowanie(PozycjaMainDgv infoDok)
        {
            InitializeComponent();
            InfoDokKompletowany = infoDok;
            // Columns come only from UstawWidok's configuration; with auto-generation the binding
            // would add a column for every public property of PozycjaKompletacji.
            dataGridView1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Settings must be read before UstawWidok, and the document's lines must be bound before
        /// PobierzPelneDaneKompletacji matches saved lines to them by IdPozSub; colouring comes
        /// last.
        /// </summary>
        private void FormKompletowanie_Load(object sender, EventArgs e)
        {
            UstawieniaUI.PobierzUstawienia();
            UstawWidok();
            ResetujWidok();
            Text = "Kompletacja - " + InfoDokKompletowany.Numer;
            labelNumer.Text = InfoDokKompletowany.Numer;
            labelDataDok.Text = InfoDokKompletowany.DataWystawienia.ToShortDateString();
            PobierzDaneDokumentu(InfoDokKompletowany.DokSubID);
            // When a saved record exists it replaces InfoDokKompletowany.Kompletacja, so the notes
            // on the next line are the saved ones.
            PobierzPelneDaneKompletacji(InfoDokKompletowany.DokSubID);
            textBoxUwagiKompletacji.Text = InfoDokKompletowany.Kompletacja.Uwagi;
            KolorujDGV();
            // Restoring the saved counts is not an edit.
            BylaEdycja = false;
        }

        /// <summary>
        /// Applies KonfiguracjaKompletacji: the grid's columns, font and header, and the customer's
        /// labels.
        /// </summary>
        private void UstawWidok()
        {
            var konf = UstawieniaUI.KonfiguracjaKompletacji;
            // Cleared first because the settings dialog runs this again, which would otherwise
            // duplicate every column.
            dataGridView1.Columns.Clear();
            foreach (var k in konf.KolumnyForm)
            {
                // DataPropertyName binds the column to the PozycjaKompletacji property whose name
                // equals the symbol.
                var kol = new DataGridViewTextBoxColumn { DataPropertyName = k.Symbol, Name = k.Symbol, HeaderText = k.NazwaWyswietlana, FillWeight = k.FillWidth };
                // Any alignment other than Prawo or Srodek falls back to left.
                kol.DefaultCellStyle.Alignment = k.Wyrownanie == EKolumnaWyrownanie.Prawo ? DataGridViewContentAlignment.MiddleRight
                    : k.Wyrownanie == EKolumnaWyrownanie.Srodek ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                // Color holds a packed ARGB integer.
                if (k.Color != null) kol.DefaultCellStyle.ForeColor = Color.FromArgb(k.Color.Value);
                // Shows at most three decimals and drops trailing zeros, e.g. 2.5000 as "2.5" and
                // 3 as "3".
                if (k.IsNumber) kol.DefaultCellStyle.Format = "0.###";
                dataGridView1.Columns.Add(kol);
            }
            dataGridView1.DefaultCellStyle.Font = new Font(dataGridView1.Font.FontFamily, konf.DgvRowsFontSize, konf.DgvRowsFontBold ? FontStyle.Bold : FontStyle.Regular);
            // Eight pixels of padding over the font height keeps larger fonts from being clipped.
            dataGridView1.RowTemplate.Height = dataGridView1.DefaultCellStyle.Font.Height + 8;
            dataGridView1.ColumnHeadersVisible = konf.DgvPokazujHeader;
            labelKhNazwa.Visible = labelKhUlica.Visible = labelKhKodMiasto.Visible = labelKhTelefonEmail.Visible = konf.PokazujDaneKontrahenta;
        }

        /// <summary>
        /// A row for each line of the document; a kit's components follow it as rows of their own.
        /// </summary>
        private void WczytajPozycjeDokERP()
        {
            Pozycje = new List<PozycjaKompletacji>();
            foreach (InsERT.SuPozycja p in dok.Pozycje)
            {
                // Each product is read, used by PobierzDaneTowaru and closed before the next line
                // is read.
                InsERT.Towar tw = SGTHelper.twManager.Wczytaj(p.TowarId);
                PozycjaKompletacji poz = PobierzDaneTowaru(tw, p.IloscJm);
                tw.Zamknij();
                // The quantity and unit are set after PobierzDaneTowaru, so the line keeps the
                // document's own quantity in the document's unit.
                poz.Ilosc = p.IloscJm;
                poz.Jm = p.Jm;
                poz.OpisPozycji = p.Opis;
                poz.IdPozSub = p.Identyfikator;
                if (p.Dostawy.Liczba > 0)
                {
                    // The ERP collections are indexed from 1; only the first delivery's code is
                    // kept.
                    poz.KodDostawy = p.Dostawy[1].KodDostawy.ToString();
                }
                // With this setting, services need no scan: they start fully counted with
                // automatic approval.
                if (UstawieniaUI.KonfiguracjaKompletacji.UslugiOznaczJakoSkompletowane
                    && (poz.ERodzaj == RodzajPozycji.Usluga || poz.ERodzaj == RodzajPozycji.UslugaJednorazowa))
                {
                    poz.Zeskanowano = poz.Ilosc;
                    poz.RodzajZatwierdzenia = RodzajZatwierdzenia.Automatyczne;
                }
                Pozycje.Add(poz);
                // Components go directly after their kit, so grid order follows the document with
                // kits expanded.
                if (poz.Skladniki != null) Pozycje.AddRange(poz.Skladniki);
            }
        }

        /// <summary>
        /// The row is found by reference, since the list index and the row index are the same.
        /// </summary>
        private void ZaznaczPozycje(PozycjaKompletacji poz)
        {
            PozycjaWybrana = poz;
            int i = Pozycje.FindIndex(x => ReferenceEquals(x, poz));
            if (i >= 0 && i < dataGridView1.Rows.Count)
            {
                dataGridView1.ClearSelection();
                dataGridView1.Rows[i].Selected = true;
                dataGridView1.FirstDisplayedScrollingRowIndex = i;
            }
            labelSymbolNazwa.Text = poz.SymbolOryg + " - " + poz.Nazwa.Trim();
            labelOpisTowaru.Text = poz.Opis;
            labelOpisPozycji.Text = poz.OpisPozycji;
            labelKodKreskowy.Text = poz.KodKreskowy;
            labelKodDostawy.Text = poz.KodDostawy;
            // The suggested amount is what is still missing, but never below zero. For example, 5
            // ordered and 3 scanned gives 2, and 6 scanned gives 0; without the setting it is
            // always 1.
            numericILosc.Value = UstawieniaUI.KonfiguracjaKompletacji.PodpowiadajIloscPrzyRecznymZatwierdzaniu ? Math.Max(poz.Ilosc - poz.Zeskanowano, 0) : 1;
        }

        /// <summary>
        /// A kit's components count as picked in proportion to the kit; a component sets its kit to
        /// the whole sets that its components make.
        /// </summary>
        private void SprawdzCzyKompletPelny(PozycjaKompletacji poz)
        {
            // The zero check keeps the per-kit ratio below from dividing by zero.
            if (poz.Skladniki != null && poz.Ilosc != 0)
            {
                foreach (var s in poz.Skladniki)
                {
                    // Worked example: a kit of 2 needing 6 of a component, with 1 kit picked,
                    // gives 6 / 2 * 1 = 3 components picked; the component also takes the kit's
                    // approval kind.
                    s.Zeskanowano = s.Ilosc / poz.Ilosc * poz.Zeskanowano;
                    s.RodzajZatwierdzenia = poz.RodzajZatwierdzenia;
                }
            }
            else if (poz.JestSkladnikiem)
            {
                // The owning kit is found by looking for this exact object among each kit's
                // components.
                var kpl = Pozycje.FirstOrDefault(k => k.Skladniki != null && k.Skladniki.Any(s => ReferenceEquals(s, poz)));
                if (kpl != null && kpl.Ilosc != 0)
                {
                    // Each component yields floor(picked * kit quantity / component quantity)
                    // kits, and the smallest wins. For example, with a kit of 2, A needs 4 and has
                    // 3 picked (floor 1.5 = 1), while B needs 2 and has 2 picked (2), so the kit
                    // counts 1.
                    kpl.Zeskanowano = kpl.Skladniki.Where(s => s.Ilosc != 0).Min(s => Math.Floor(s.Zeskanowano * kpl.Ilosc / s.Ilosc));
                }
            }
        }

        /// <summary>
        /// Green when picked exactly, orange when over-picked, yellow when partly picked, white when
        /// not yet. The line last chosen becomes the current row again, since a rebind moves it to
        /// the first one.
        /// </summary>
        private void KolorujDGV()
        {
            // Bounded by both counts in case the grid and list differ in length.
            for (int i = 0; i < dataGridView1.Rows.Count && i < Pozycje.Count; i++)
            {
                var poz = Pozycje[i];
                // Zatwierdzone is tested first, so such a line is green whatever its count.
                dataGridView1.Rows[i].DefaultCellStyle.BackColor = poz.Zatwierdzone ? Color.LightGreen
                    : poz.Zeskanowano > poz.Ilosc ? Color.Orange
                    : poz.Zeskanowano > 0 ? Color.LightYellow : Color.White;
            }
            int w = Pozycje.FindIndex(x => ReferenceEquals(x, PozycjaWybrana));
            // Setting CurrentCell needs at least one column; the first cell of the remembered row
            // is used.
            if (w >= 0 && w < dataGridView1.Rows.Count && dataGridView1.Columns.Count > 0) dataGridView1.CurrentCell = dataGridView1.Rows[w].Cells[0];
        }

        private void PlayOk() { SystemSounds.Asterisk.Play(); }
        private void PlayWrong() { SystemSounds.Hand.Play(); }
        private void PlayWrong2() { SystemSounds.Exclamation.Play(); }

        /// <summary>
        /// The first scan starts the picking: status, operator and start time are saved, and a new
        /// record is read back so that its ID is known.
        /// </summary>
        private void RozpoczetoKompletacje()
        {
            Kompletacja k = InfoDokKompletowany.Kompletacja;
            k.ID_SubId = InfoDokKompletowany.DokSubID;
            k.Status = Status.Rozpoczeta;
            k.Operator = SGTHelper.sub.OperatorNazwa;
            // An existing start time is kept, so a resumed picking measures its duration from the
            // first start.
            if (k.CzasRozpoczecia == null) k.CzasRozpoczecia = DateTime.Now;
            // An ID of 0 means the record is not yet in the database.
            if (k.ID == 0)
            {
                BazaHelper.DodajKompletacje(k);
                // The insert does not give back the new ID, so the record is read again by its
                // document ID.
                k.ID = BazaHelper.PobierzKompletacje_ByIdDokSub(k.ID_SubId).ID;
            }
            else
            {
                BazaHelper.AktualizujKompletacje(k);
            }
            BylZapis = true;
        }

        private void textBoxKodKreskowy_KeyDown(object sender, KeyEventArgs e)
        {
            // This runs on every key, before the Enter check, so typing over a red miss message
            // first empties the box.
            WyczyscKomunikatSkanu(textBoxKodKreskowy);
            if (e.KeyCode != Keys.Enter) return;
            // Suppressing the key press keeps the Enter from reaching the text box itself.
            e.SuppressKeyPress = true;
            if (textBoxKodKreskowy.Text == "") return;
            // When delivery codes are required, Enter in the barcode box only moves focus; the
            // scan runs from the delivery-code box.
            if (checkBoxKodDostawy.Checked)
            {
                WyczyscKomunikatSkanu(textBoxKodDostawy);
                textBoxKodDostawy.Focus();
            }
            else Skanuj();
        }

        private void textBoxKodDostawy_KeyDown(object sender, KeyEventArgs e)
        {
            WyczyscKomunikatSkanu(textBoxKodDostawy);
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            // The delivery code may be empty, but a scan needs a barcode.
            if (textBoxKodKreskowy.Text != "") Skanuj();
        }

        /// <summary>
        /// After a hit both boxes are emptied for the next scan; after a miss the "Nie znaleziono"
        /// stays selected until the next input replaces it.
        /// </summary>
        private void Skanuj()
        {
            SprawdzKody();
            if (textBoxKodKreskowy.ForeColor != Color.DarkRed)
            {
                textBoxKodKreskowy.Text = "";
                textBoxKodDostawy.Text = "";
            }
            textBoxKodKreskowy.Focus();
            // Selecting all lets the next scan overwrite whatever is left in the box.
            textBoxKodKreskowy.SelectAll();
        }

        /// <summary>
        /// Only a box showing the red miss message is reset; ordinary typed text is left alone.
        /// </summary>
        private void WyczyscKomunikatSkanu(TextBox box)
        {
            if (box.ForeColor == Color.DarkRed)
            {
                box.Text = "";
                box.ForeColor = SystemColors.WindowText;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so it is skipped along with anything beyond the
            // list.
            if (e.RowIndex >= 0 && e.RowIndex < Pozycje.Count) ZaznaczPozycje(Pozycje[e.RowIndex]);
        }

        private void buttonZatwierdz_Click(object sender, EventArgs e)
        {
            if (UstawieniaUI.KonfiguracjaKompletacji.ZablokujReczneZatwierdzanie)
            {
                MessageBox.Show("Ręczne zatwierdzanie jest zablokowane w ustawieniach.", "Kompletacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The remembered line is preferred; without one, the current row's bound item is used.
            var poz = PozycjaWybrana ?? dataGridView1.CurrentRow?.DataBoundItem as PozycjaKompletacji;
            if (poz == null) return;
            if (!BylZapis)
            {
                RozpoczetoKompletacje();
            }
            // The entered amount is added to the current count, e.g. 3 picked plus 2 entered gives
            // 5.
            AktualizujListe(poz, poz.Zeskanowano + numericILosc.Value, RodzajZatwierdzenia.Reczne);
        }

        private void buttonUstawienia_Click(object sender, EventArgs e)
        {
            if (UstawieniaUI.KonfiguracjaMain.WymagajSzefaDoEdycjiUstawien && !SGTHelper.CzySzef())
            {
                MessageBox.Show("Ustawienia może zmienić tylko szef.", "Kompletacja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (var f = new FormUstawieniaKompletowanie())
            {
                f.ShowDialog(this);
            }
            // Settings are reloaded after the dialog whatever its result. Resetting DataSource
            // rebinds rows to the rebuilt columns, and since that drops the row colours they are
            // applied again.
            UstawieniaUI.PobierzUstawienia();
            UstawWidok();
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = Pozycje;
            KolorujDGV();
        }

        private void labelKomunikat_Click(object sender, EventArgs e)
        {
            // The order list is shown only while the message invites a click.
            if (labelKomunikat.Text.Contains("Kliknij"))
            {
                MessageBox.Show(string.Join("\n", ListaZkNaKotrychJestSkanowanyTowar), "Zamówienia z tym towarem", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// After an edit the document's lines are saved with the notes: every line picked makes the
        /// picking complete, with its end time and duration, otherwise it is on hold.
        /// </summary>
        private void FormKompletowanie_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no edit, nothing is written and the stored status stays as it was.
            if (!BylaEdycja) return;
            Kompletacja k = InfoDokKompletowany.Kompletacja;
            k.Uwagi = textBoxUwagiKompletacji.Text;
            // Only document lines are saved, not components, each keyed by its ERP line ID so that
            // a later load can match it.
            k.Pozycje = Pozycje.Where(p => !p.JestSkladnikiem).Select(p => new KompletacjaPozycje
            {
                KompletacjaID = k.ID, IdTwERP = p.IdTwSGT, SymbolTwERP = p.SymbolOryg, IdPozERP = p.IdPozSub, NrPartii = p.KodDostawy,
                RodzajZatwierdzenia = p.RodzajZatwierdzenia, Ilosc = p.Ilosc, Zeskanowano = p.Zeskanowano
            }).ToList();
            // All returns true on an empty sequence, so a document without lines counts as
            // complete.
            if (Pozycje.Where(p => !p.JestSkladnikiem).All(p => p.MaIlosc))
            {
                k.Status = Status.Skompletowana;
                k.CzasZakonczenia = DateTime.Now;
                // The duration is in seconds, e.g. a start at 10:00:00 and an end at 10:02:30 give
                // 150; a missing start gives 0.
                k.CzasOperacji = (int)(k.CzasZakonczenia.Value - (k.CzasRozpoczecia ?? k.CzasZakonczenia.Value)).TotalSeconds;
            }
            else
            {
                k.Status = Status.Wstrzymana;
            }
            try
            {
                BazaHelper.AktualizujKompletacje(k);
                // The status name is also written to the document in the ERP.
                SGTHelper.ZapiszStatusDokDoPolaAdv(InfoDokKompletowany.DokSubID, k.Status.Nazwa);
                // Cleared only after both saves succeed; on failure the error is shown and the
                // flag stays set.
                BylaEdycja = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nie udało się zapisać kompletacji: " + ex.Message, "Kompletacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PobierzDaneDokumentu(int dokId)
        {
            dok = SGTHelper.PobierzDokument(dokId);

            // If the sending warehouse is not found, the label keeps its designer text.
            Magazyn mag_z = SGTHelper.PobierzMagazyny().Where(m => m.Id == dok.MagazynNadawczyId).FirstOrDefault();
            if (mag_z != null)
            {
                labelMagazyn.Text = mag_z.Symbol;
            }
            labelWystawil.Text = dok.Wystawil.ToString();

            // For document type 9 the customer label shows the receiving warehouse instead.
            if (dok.Typ == 9)
            {
                try
                {
                    Magazyn mag_d = SGTHelper.PobierzMagazyny().Where(m => m.Id == dok.MagazynOdbiorczyId).FirstOrDefault();
                    // A warehouse that is not found makes mag_d null, and the resulting exception
                    // is caught below and rethrown with this message.
                    labelKhNazwa.Text = "Magazyn " + mag_d.Symbol;
                }
                catch (Exception ex)
                {
                    // The document is closed before the error leaves, as it is after the lines.
                    try
                    {
                        dok.Zamknij();
                    }
                    catch (Exception)
                    { }
                    throw new Exception("Błąd ładowania magazynu docelowego - " + ex.Message);
                }
            }
            else
            {
                // Errors reading the customer are swallowed, so the labels keep whatever was
                // filled in before the failure.
                InsERT.Kontrahent kh = null;
                try
                {
                    kh = SGTHelper.khManager.Wczytaj(dok.KontrahentId);
                    labelKhNazwa.Text = kh.Nazwa;
                    labelKhUlica.Text = kh.Ulica + " " + kh.NrDomu + " " + kh.NrLokalu;
                    labelKhKodMiasto.Text = kh.KodPocztowy + " " + kh.Miejscowosc;

                    if (kh.Telefony.Liczba > 0)
                    {
                        // The first phone is index 1; its number is appended to the label's
                        // existing text.
                        labelKhTelefonEmail.Text += (kh.Telefony[1] as InsERT.KhTelefon).Numer;
                    }
                    labelKhTelefonEmail.Text += " " + kh.Email;
                }
                catch (Exception)
                { }
                finally
                {
                    // The customer object is closed in every case, even when reading it failed.
                    if (kh != null)
                    {
                        try
                        {
                            kh.Zamknij();
                        }
                        catch { }
                    }
                }

            }

            labelDokUwagi.Text = dok.Uwagi;

            // Lines must be read while the document is still open, because it is closed right
            // after.
            WczytajPozycjeDokERP();

            try
            {
                dok.Zamknij();
            }
            catch (Exception)
            { }

            // Setting null first forces the grid to rebind to the newly built list.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = Pozycje;
        }

        private void PobierzPelneDaneKompletacji(int subDokId)
        {
            Kompletacja kmp = BazaHelper.PobierzKompletacje_ByIdDokSub(subDokId);
            if (kmp != null)
            {
                this.InfoDokKompletowany.Kompletacja = kmp;

                string niezgPoz = "";
                foreach (var kpz in kmp.Pozycje)
                {
                    // Saved lines are matched to the current document by ERP line ID.
                    var poz_k = Pozycje.Where(x => x.IdPozSub == kpz.IdPozERP).FirstOrDefault();
                    if (poz_k != null)
                    {
                        // Each saved count is replayed with its original approval kind; the load
                        // handler clears BylaEdycja afterwards.
                        this.AktualizujListe(poz_k, kpz.Zeskanowano, kpz.RodzajZatwierdzenia);
                    }
                    else
                    {
                        // Saved lines with no match on the document are collected by symbol and
                        // reported in one message.
                        niezgPoz += kpz.SymbolTwERP + "\n";
                    }
                }
                if (!string.IsNullOrEmpty(niezgPoz))
                {
                    MessageBox.Show("Na aktualnie wczytanym dokumencie brakuje wcześniej zeskanowanych pozycji:\n\n" + niezgPoz, "Brakuje pozycji", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}

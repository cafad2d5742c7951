using zenrilor.dodatki.gt.Klasy;
using System;
using System.Linq;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    public partial class FormKompletowanie : Form
    {
        private void PobierzDaneDokumentu(int dokId)
        {
            dok = SGTHelper.PobierzDokument(dokId);

            // FirstOrDefault leaves mag_z null when no warehouse matches the sending warehouse id;
            // the label then keeps its previous text.
            Magazyn mag_z = SGTHelper.PobierzMagazyny().Where(m => m.Id == dok.MagazynNadawczyId).FirstOrDefault();
            if (mag_z != null)
            {
                labelMagazyn.Text = mag_z.Symbol;
            }
            labelWystawil.Text = dok.Wystawil.ToString();

            // Type 9 is handled as a transfer between warehouses, so the receiving warehouse
            // symbol is shown in place of customer details.
            if (dok.Typ == 9)
            {
                try
                {
                    Magazyn mag_d = SGTHelper.PobierzMagazyny().Where(m => m.Id == dok.MagazynOdbiorczyId).FirstOrDefault();
                    // If no warehouse matches, mag_d is null and the NullReferenceException is
                    // rethrown below with only its message kept.
                    labelKhNazwa.Text = "Magazyn " + mag_d.Symbol;
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd ładowania magazynu docelowego - " + ex.Message);
                }
            }
            else
            {
                InsERT.Kontrahent kh = null;
                // Any failure while reading customer details is swallowed, so the labels filled
                // before the error stay and the rest stay blank.
                try
                {
                    kh = SGTHelper.khManager.Wczytaj(dok.KontrahentId);
                    labelKhNazwa.Text = kh.Nazwa;
                    labelKhUlica.Text = kh.Ulica + " " + kh.NrDomu + " " + kh.NrLokalu;
                    labelKhKodMiasto.Text = kh.KodPocztowy + " " + kh.Miejscowosc;

                    if (kh.Telefony.Liczba > 0)
                    {
                        // The phone collection is indexed from 1, so this takes the first number.
                        labelKhTelefonEmail.Text += (kh.Telefony[1] as InsERT.KhTelefon).Numer;
                    }
                    labelKhTelefonEmail.Text += " " + kh.Email;
                }
                catch (Exception)
                { }
                finally
                {
                    if (kh != null)
                    {
                        try
                        {
                            // The customer object is closed even when reading its fields failed;
                            // errors while closing are ignored.
                            kh.Zamknij();
                        }
                        catch { }
                    }
                }

            }

            labelDokUwagi.Text = dok.Uwagi;

            // Lines are loaded before the document is closed, while dok is still open.
            WczytajPozycjeDokERP();

            try
            {
                dok.Zamknij();
            }
            catch (Exception)
            { }

            // Clearing the source first makes the grid rebind even when Pozycje is the same list
            // instance.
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
                // Each saved line is matched to a document line by its ERP line id; saved lines
                // with no match are collected by product symbol and reported together after the
                // loop.
                foreach (var kpz in kmp.Pozycje)
                {
                    var poz_k = Pozycje.Where(x => x.IdPozSub == kpz.IdPozERP).FirstOrDefault();
                    if (poz_k != null)
                    {
                        this.AktualizujListe(poz_k, kpz.Zeskanowano, kpz.RodzajZatwierdzenia);
                    }
                    else
                    {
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

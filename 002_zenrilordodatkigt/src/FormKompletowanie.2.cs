/*
 * Handles scans in the picking form. SprawdzKody matches the scanned text, and optionally a
 * delivery code, against Pozycje and adds one to the matched line through AktualizujListe. It then
 * reports which orders hold that item and plays a sound based on whether the line is now
 * over-scanned. AktualizujListe stores the count, rebinds the grid, recalculates the progress bar
 * and recolours the rows. ResetujWidok clears every header label and scan input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ADODB;
using System.Runtime.Remoting.Contexts;
using System.Runtime.CompilerServices;

namespace zenrilor.dodatki.gt
{
    public partial class FormKompletowanie : Form
    {
        private void SprawdzKody()
        {
            // While BylZapis is false, the first scan calls RozpoczetoKompletacje before any
            // matching is done.
            if (!BylZapis) //rozpoczyna sie kompletacja
            {
                RozpoczetoKompletacje();
            }

            string skanKK = textBoxKodKreskowy.Text;
            string skanKD = textBoxKodDostawy.Text;

            PozycjaKompletacji pozZnaleziona = null;
            if (checkBoxKodDostawy.Checked == false)
            {
                // KodKreskowy must match exactly, while SymbolOryg and KodyDodatkowe are compared
                // case-insensitively.
                List<PozycjaKompletacji> znalezione = Pozycje.Where(x => x.KodKreskowy == skanKK || x.SymbolOryg.ToLower() == skanKK.ToLower() || x.KodyDodatkowe.Any(d => d.ToLower() == skanKK.ToLower())).OrderByDescending(x => x.Zeskanowano).ToList();

                if (znalezione.Count == 0)
                {
                    // The supplier symbol is tried, with an exact match, only when the first
                    // search found nothing.
                    znalezione = Pozycje.Where(x => x.SymbolUDostawcy == skanKK).OrderByDescending(x => x.Zeskanowano).ToList();
                }

                if (znalezione.Count == 1)
                {
                    pozZnaleziona = znalezione.First();
                }
                else if (znalezione.Count > 1)
                {
                    //1 - wybieramy takie, ktore nie sa jeszcze w psole, ew takie gdzie sie nie zgadza ilość - wybieramy dowolne
                    pozZnaleziona = znalezione.OrderBy(x => x.MaIlosc).ThenByDescending(x => x.Zeskanowano).ThenByDescending(x => x.Ilosc - x.Zeskanowano).First();
                }
            }
            else //scanigDeliveryCodeChecked
            {
                // In delivery-code mode both codes must match, Symbol is used instead of
                // SymbolOryg, and there is no supplier-symbol fallback.
                pozZnaleziona = Pozycje.Where(x => (x.KodKreskowy == skanKK || x.Symbol.ToLower() == skanKK.ToLower()) && x.KodDostawy == skanKD).OrderByDescending(x => x.Zeskanowano).FirstOrDefault();
            }

            if (pozZnaleziona != null) //znalazł
            {
                // The count always goes up by exactly one, whatever numericILosc holds.
                AktualizujListe(pozZnaleziona, pozZnaleziona.Zeskanowano + 1, zenrilor.dodatki.gt.RodzajZatwierdzenia.Czytnik);
                SprawdzNaKtorychZkTenTowar(pozZnaleziona.IdTwSGT);
                // The check runs after the update. With Ilosc 3 and 3 already scanned, Zeskanowano
                // becomes 4 and PlayWrong2 plays, but the extra scan stays counted.
                if (pozZnaleziona.Zeskanowano <= pozZnaleziona.Ilosc)
                {
                    PlayOk();
                }
                else
                {
                    PlayWrong2(); //za dużo zeskanowano tylko
                }
            }
            else //nie znalazł
            {
                PlayWrong();
                // On a miss, the scanned text is replaced by the message, so the code has to be
                // scanned again.
                textBoxKodKreskowy.Text = "Nie znaleziono";
                textBoxKodKreskowy.ForeColor = Color.DarkRed;
                if (checkBoxKodDostawy.Checked == true)
                {
                    textBoxKodDostawy.Text = "Nie znaleziono";
                    textBoxKodDostawy.ForeColor = Color.DarkRed;
                }
            }
        }

        private void SprawdzNaKtorychZkTenTowar(int idTw)
        {
            try
            {
                // If the setting is off or the subtype is not in the listed values, labelKomunikat
                // and the list keep their earlier contents.
                if (UstawieniaUI.KonfiguracjaKompletacji.SprawdzajNaZkPodczasSkanowania)
                {
                    if (InfoDokKompletowany.DokSubTyp == 1 || InfoDokKompletowany.DokSubTyp == 10 
                        || InfoDokKompletowany.DokSubTyp == 12 || InfoDokKompletowany.DokSubTyp == 15)
                    {
                        ListaZkNaKotrychJestSkanowanyTowar = SGTHelper.SprawdzNaJakichZkJestTowar(idTw);
                        if (ListaZkNaKotrychJestSkanowanyTowar.Count == 0)
                        {
                            labelKomunikat.Text = $"---";
                        }
                        else if (ListaZkNaKotrychJestSkanowanyTowar.Count == 1)
                        {
                            labelKomunikat.Text = $"Na zamówieniu: {ListaZkNaKotrychJestSkanowanyTowar[0]}";
                        }
                        else
                        {
                            labelKomunikat.Text = $"Na [{ListaZkNaKotrychJestSkanowanyTowar.Count.ToString()}] zamówieniach: << Kliknij, aby wyświetlić >> ";
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any lookup error leaves an empty list, so later reads see no orders instead of a
                // stale list.
                ListaZkNaKotrychJestSkanowanyTowar = new List<string>();
                labelKomunikat.Text = $"<błąd wyszukiwania ZK>";
            }
        }

        private void AktualizujListe(PozycjaKompletacji poz, decimal ilosc, RodzajZatwierdzenia rodzajZatwierdzenia)
        {
            // ilosc is the new absolute count, not an increment.
            poz.Zeskanowano = ilosc;
            poz.RodzajZatwierdzenia = rodzajZatwierdzenia;
            SprawdzCzyKompletPelny(poz);
            ZaznaczPozycje(poz);
            // Clearing DataSource first makes the grid rebind the same list, so it shows the
            // changed values.
            dataGridView1.DataSource = null;
            dataGridView1.DataSource = Pozycje;

            // With every line at zero quantity every line counts as picked, so the bar shows 100.
            decimal ilo = Pozycje.Sum(x => x.Ilosc);
            // Example: 10 ordered and 4 scanned gives 40. The cast truncates the fraction.
            int zes = ilo == 0 ? 100 : (int)((Pozycje.Sum(x => x.Zeskanowano) / ilo) * 100);
            // Over-scans can push the ratio past 100, for example 12 of 10 gives 120, which the
            // progress bar would not accept.
            zes = zes >= 100 ? 100 : zes;
            progressBar1.Value = zes;


            BylaEdycja = true;
            KolorujDGV();
        }

        #region ustawianie UI
        private void ResetujWidok()
        {
            labelNumer.Text = "";
            labelDataDok.Text = "";
            labelMagazyn.Text = "";
            labelWystawil.Text = "";
            labelKhNazwa.Text = "";
            labelKhUlica.Text = "";
            labelKhKodMiasto.Text = "";
            labelKhTelefonEmail.Text = "";
            labelDokUwagi.Text = "";
            textBoxUwagiKompletacji.Text = "";

            textBoxKodKreskowy.Text = "";
            textBoxKodDostawy.Text = "";
            checkBoxKodDostawy.Checked = false;
            labelSymbolNazwa.Text = "";
            labelOpisTowaru.Text = "";
            labelOpisPozycji.Text = "";
            labelKodKreskowy.Text = "";
            labelKodDostawy.Text = "";
            // The quantity field goes back to 1, not 0.
            numericILosc.Value = 1;
            labelKomunikat.Text = "";
        }
        #endregion
    }
}

/*
 * Builds a PozycjaKompletacji from an InsERT Towar by copying its identity, descriptive text,
 * kind, supplier, group, producer, barcodes and user fields. For a set (Komplet), it loads each
 * component through SGTHelper.twManager and calls itself on it. It copies each component's scaled
 * quantity and unit onto the result and closes the component. Reads of optional data are wrapped
 * in try blocks that discard exceptions, so a failing read leaves that field unset instead of
 * stopping the whole item.
 */
using InsERT;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    public partial class FormKompletowanie : Form
    {
        /// <summary>
        /// ilosc reaches only the set branch, where it is multiplied by each component's quantity
        /// and passed down. For 2 sets of 3 subsets each holding 4 of X, X gets 2*3*4 = 24.
        /// </summary>
        private PozycjaKompletacji PobierzDaneTowaru(InsERT.Towar tw, decimal ilosc)
        {
            PozycjaKompletacji pozycja = new PozycjaKompletacji
            {
                IdTwSGT = tw.Identyfikator
            };

            try
            {
                pozycja.KodKreskowy = tw.KodyKreskowe.Podstawowy;
            }
            catch
            {
            }

            pozycja.Symbol = tw.Symbol;
            pozycja.Nazwa = tw.Nazwa;
            pozycja.Opis = tw.Opis;
            pozycja.Uwagi = tw.Uwagi;

            pozycja.UstawRodzaj(tw.Rodzaj);

            if (pozycja.ERodzaj == RodzajPozycji.Komplet)
            {
                pozycja.Skladniki = new List<PozycjaKompletacji>();

                InsERT.Towar twSkladnik = null;

                foreach (TwSkladnik skladTw in tw.Skladniki)
                {
                    // Each component is loaded as its own object and closed once its data is
                    // copied.
                    twSkladnik = SGTHelper.twManager.Wczytaj(skladTw.TowarId);

                    PozycjaKompletacji pozSkladnik = PobierzDaneTowaru(twSkladnik, ilosc * skladTw.Ilosc);

                    // The recursive call never sets Ilosc or Jm on the item it returns, so the
                    // caller fills them in here.
                    pozSkladnik.Ilosc = ilosc * skladTw.Ilosc;
                    pozSkladnik.Jm = twSkladnik.SprzedazJm;
                    pozSkladnik.JestSkladnikiem = true;

                    twSkladnik.Zamknij();

                    pozycja.Skladniki.Add(pozSkladnik);
                }
            }

            try
            {
                pozycja.SymbolUDostawcy = tw.SymbolUDostawcy;
            }
            catch (Exception ex)
            {
            }

            try
            {
                // A DBNull id means no counterparty is linked, so the lookup is skipped and
                // Dostawca stays unset.
                if (!(tw.DostawcaId is DBNull))
                {
                    pozycja.Dostawca = SGTHelper.PobierzSymbolKh(tw.DostawcaId);
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                if (!(tw.GrupaId is DBNull))
                {
                    pozycja.Grupa = SGTHelper.PobierzGrupaNazwa(tw.GrupaId);
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                if (!(tw.ProducentId is DBNull))
                {
                    pozycja.Producent = SGTHelper.PobierzSymbolKh(tw.ProducentId);
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // An exception here keeps the codes already added and drops the rest.
                foreach (TwKodKreskowy k in tw.KodyKreskowe)
                {
                    pozycja.KodyDodatkowe.Add(k.Kod);
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // If one field read throws, the PW fields after it stay unset.
                pozycja.PW1 = tw.Pole1;
                pozycja.PW2 = tw.Pole2;
                pozycja.PW3 = tw.Pole3;
                pozycja.PW4 = tw.Pole4;
                pozycja.PW5 = tw.Pole5;
                pozycja.PW6 = tw.Pole6;
                pozycja.PW7 = tw.Pole7;
                pozycja.PW8 = tw.Pole8;
            }
            catch (Exception ex)
            {
            }

            return pozycja;
        }
    }
}

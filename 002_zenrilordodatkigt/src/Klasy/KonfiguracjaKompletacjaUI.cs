/*
 * Settings bag whose property initialisers supply the defaults: header shown, font size 10, and
 * each flag on or off as listed. Any reader that fills only some properties leaves the rest at
 * these values.
 */
using System.Collections.Generic;

namespace zenrilor.dodatki.gt.Klasy
{
    public class KonfiguracjaKompletacjaUI
    {
        public bool PokazujDaneKontrahenta { get; set; } = true;
        public bool DgvPokazujHeader { get; set; } = true;
        public bool DgvRowsFontBold { get; set; } = false;
        public int DgvRowsFontSize { get; set; } = 10;
        public bool PodpowiadajIloscPrzyRecznymZatwierdzaniu { get; set; } = true;
        public bool UslugiOznaczJakoSkompletowane { get; set; } = true;
        public bool ZablokujReczneZatwierdzanie { get; set; } = false;
        public bool SprawdzajNaZkPodczasSkanowania { get; set; } = true;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can iterate or add without a null
        /// check unless null is assigned.
        /// </summary>
        public List<KolumnaKompletacjaUI> KolumnyForm { get; set; } = new List<KolumnaKompletacjaUI>();
    }
}

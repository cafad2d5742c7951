/*
 * Catalogue of document kinds offered for selection, each pairing a display name with a key string
 * and an integer type code. Eleven shared static instances are built once by the private
 * constructor. Wszystkie packs them into a fresh list on every call, and Domyslne filters that
 * list down to the entries flagged as default. ToString returns the name, so list controls bound
 * to these objects show it.
 */
using System.Collections.Generic;
using System.Linq;

namespace zenrilor.dodatki.gt.Klasy
{
    public sealed class DokumentInfoUI
    {
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public bool Domyslna { get; set; }
        public int SGTDokTyp { get; set; }

        public DokumentInfoUI()
        {

        }
        private DokumentInfoUI(string nazwa, string symbol, int typ, bool domyslna = false)
        {
            this.Nazwa = nazwa;
            this.Symbol = symbol;
            this.SGTDokTyp = typ;
            this.Domyslna = domyslna;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        /// <summary>
        /// Returns a new list on each call, so callers can reorder or remove items without
        /// affecting one another. The elements are still the shared static instances, though, and
        /// their public setters change them for every caller.
        /// </summary>
        public static List<DokumentInfoUI> Wszystkie()
        {
            return new List<DokumentInfoUI> {Dok_FS, Dok_PA, Dok_WZ, Dok_FZ, Dok_PZ, Dok_RW, Dok_PW, Dok_MM, Dok_ZK, Dok_ZD, Dok_ZW};
        }
        /// <summary>
        /// With the flags set below, this yields three entries in list order: FS, PA and PZ.
        /// </summary>
        public static List<DokumentInfoUI> Domyslne()
        {
            return Wszystkie().Where(x => x.Domyslna).ToList();
        }
        
        public static readonly DokumentInfoUI Dok_FS = new DokumentInfoUI("Faktury sprzedaży", "Dok_FS", 2, true);
        public static readonly DokumentInfoUI Dok_PA = new DokumentInfoUI("Paragony", "Dok_PA", 21, true);
        public static readonly DokumentInfoUI Dok_WZ = new DokumentInfoUI("WZ", "Dok_WZ", 11, false);
        public static readonly DokumentInfoUI Dok_FZ = new DokumentInfoUI("Faktury zakupu", "Dok_FZ", 1, false);
        public static readonly DokumentInfoUI Dok_PZ = new DokumentInfoUI("PZ", "Dok_PZ", 10, true);
        public static readonly DokumentInfoUI Dok_RW = new DokumentInfoUI("RW", "Dok_RW", 13, false);
        public static readonly DokumentInfoUI Dok_PW = new DokumentInfoUI("PW", "Dok_PW", 12, false);
        public static readonly DokumentInfoUI Dok_MM = new DokumentInfoUI("MM", "Dok_MM", 9, false);
        public static readonly DokumentInfoUI Dok_ZK = new DokumentInfoUI("Zamówienia (ZK)", "Dok_ZK", 16, false);
        public static readonly DokumentInfoUI Dok_ZD = new DokumentInfoUI("Zlecenia (ZD)", "Dok_ZD", 15, false);
        public static readonly DokumentInfoUI Dok_ZW = new DokumentInfoUI("Zwrot (ZW)", "Dok_ZW", 14, false);
    }
}

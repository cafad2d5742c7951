/*
 * Plain data holder with no behaviour. ID is tied to KompletacjaID, IdTwERP, SymbolTwERP and
 * IdPozERP refer to ERP records, and NrPartii, RodzajZatwierdzenia and the decimals Ilosc and
 * Zeskanowano complete each row.
 */
using InsERT;

namespace zenrilor.dodatki.gt.Klasy
{
    public class KompletacjaPozycje
    {
        public int ID { get; set; }
        public int KompletacjaID { get; set; }

        public int IdTwERP { get; set; }
        public string SymbolTwERP { get; set; }

        public int IdPozERP { get; set; }
        public string NrPartii { get; set; }

        public RodzajZatwierdzenia RodzajZatwierdzenia { get; set; }
        public decimal Ilosc { get; set; }
        public decimal Zeskanowano { get; set; }

        public KompletacjaPozycje() { }

    }
}

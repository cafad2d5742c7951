/*
 * Holds one product as public fields: ustawTowar sets the basic data, prices default to zero, and
 * dodajCeche adds up to eight features in call order.
 */
namespace zenrilor.dodatki.gt
{
    public class Towar
    {
        public string Symbol;
        public string Nazwa;
        public string Opis;
        public int RodzajId;
        public string JednostkaMiary;
        public int DostawcaId;
        public string GrupaNazwa;
        public int GrupaId;
        public int ProducentId;
        public string SymbolDostawcy;
        public string Uwagi;
        public string Aktywny;

        public decimal StawkaVatSprzedazy;
        public decimal StawlaVatZakupu;
        public decimal CenaNettoZakupu = 0.00M;
        public decimal CenaNetto1 = 0.00M;
        public decimal CenaNetto2 = 0.00M;
        public decimal CenaNetto3 = 0.00M;
        /// <summary>
        /// Eight fixed slots, filled in call order by dodajCeche; unused slots stay null.
        /// </summary>
        public string[] Cechy = new string[8];

        public System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Counts dodajCeche calls and serves as the next free slot index.
        /// </summary>
        private int i_c;

        public void ustawTowar(string symbol, string nazwa, int rodzaj, string jm, decimal vat)
        {
            this.Symbol = symbol;
            this.Nazwa = nazwa;
            this.RodzajId = rodzaj;
            this.JednostkaMiary = jm;
            this.StawkaVatSprzedazy = vat;
            // One rate fills both the sale and the purchase VAT.
            this.StawlaVatZakupu = vat;
        }

        public void dodajCeche(string cecha)
        {
            //do 8 cech
            if (i_c < 8) { this.Cechy[i_c] = cecha; }
            // Increments even when full, so a ninth or later feature is dropped and never
            // overwrites an earlier one.
            i_c++;
        }
    }
}

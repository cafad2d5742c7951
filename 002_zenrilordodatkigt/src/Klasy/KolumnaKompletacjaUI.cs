/*
 * Catalogue of grid columns for a picking view, each holding a label, a key string, an alignment,
 * a numeric flag, a default flag, a protection flag and a relative fill width. Twenty-two shared
 * static instances are created once. Wszystkie returns all of them sorted by label, while Domyslne
 * returns a fixed six-column layout and adjusts display names and widths on those same shared
 * instances. Because both methods hand out the same objects, changes made by Domyslne or by any
 * caller are visible in every later list.
 */
using System.Collections.Generic;
using System.Linq;

namespace zenrilor.dodatki.gt.Klasy
{
    public sealed class KolumnaKompletacjaUI
    {
        public string Nazwa { get; set; }
        public string NazwaWyswietlana { get; set; }
        public string Symbol { get; set; }
        public bool Domyslna { get; set; }
        public bool IsSorted { get; set; }
        public short SortingOrder { get; set; }
        public bool CanNotDelete { get; set; }
        public int? Color { get; set; }
        public bool IsNumber { get; set; }
        public EKolumnaWyrownanie Wyrownanie { get; set; }
        /// <summary>
        /// Relative width used when no other value is given; the private constructor also defaults
        /// it to 100.
        /// </summary>
        public float FillWidth { get; set; } = 100;
        
        public KolumnaKompletacjaUI()
        {

        }

        /// <summary>
        /// NazwaWyswietlana starts as a copy of Nazwa, so it can be shortened later without losing
        /// the label that Wszystkie sorts by. IsSorted, SortingOrder and Color are not set here and
        /// keep false, 0 and null.
        /// </summary>
        private KolumnaKompletacjaUI(string nazwa, string symbol, EKolumnaWyrownanie wyrownanie = EKolumnaWyrownanie.Lewo, bool isNumber = false, bool domyslna = false , bool canNotDelete = false, float fillWidth = 100)
        {
            this.Nazwa = nazwa;
            this.NazwaWyswietlana = nazwa;
            this.Symbol = symbol;
            this.Wyrownanie = wyrownanie;
            this.IsNumber = isNumber;
            this.Domyslna = domyslna;
            this.CanNotDelete = canNotDelete;
            this.FillWidth = fillWidth;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        public static List<KolumnaKompletacjaUI> Wszystkie()
        {
            // OrderBy with the default culture-sensitive string comparer sorts on the label, not
            // the key. For example, "Dostawca" comes before "Grupa", and "SKU Dostawcy" comes
            // before "Symbol".
            return new List<KolumnaKompletacjaUI>
            {
                Rodzaj,
                SymbolPoz,
                NazwaPoz,
                Ilosc,
                Jm,
                Zeskanowano,
                SymbolUDostawcy,
                Dostawca,
                Producent,
                EAN,
                Grupa,
                Uwagi,
                Opis,
                OpisPozycji,
                PW1,
                PW2,
                PW3,
                PW4,
                PW5,
                PW6,
                PW7,
                PW8
            }.OrderBy(x => x.Nazwa).ToList();
        }
        public static List<KolumnaKompletacjaUI> Domyslne()
        {
            // Each LastOrDefault here reads the item just added, so it is never null. The
            // assignments mutate the static instance itself, e.g. Rodzaj shows "R" at width 10
            // from then on, including in lists from Wszystkie.
            var lista = new List<KolumnaKompletacjaUI> { Rodzaj };
            lista.LastOrDefault().NazwaWyswietlana = "R";
            lista.LastOrDefault().FillWidth = 10;

            lista.Add(SymbolPoz);
            lista.LastOrDefault().FillWidth = 60;
            // NazwaPoz keeps its width of 100. With widths 10, 60, 100, 20, 60 and 60, it takes
            // the largest share of the six columns, 100 of 310.
            lista.Add(NazwaPoz);
            lista.Add(Jm);
            lista.LastOrDefault().FillWidth = 20;

            lista.Add(Zeskanowano);
            lista.LastOrDefault().FillWidth = 60;
            lista.Add(Ilosc);
            lista.LastOrDefault().FillWidth = 60;

            return lista;
        }

        /// <summary>
        /// Symbol is the column key and Nazwa the label. Several keys differ from their field name,
        /// e.g. EAN uses "KodKreskowy". Changing a key string can
        /// break anything matched by it.
        /// </summary>
        public static readonly KolumnaKompletacjaUI Rodzaj = new KolumnaKompletacjaUI("Rodzaj", nameof(Rodzaj), EKolumnaWyrownanie.Srodek, domyslna: true);
        /// <summary>
        /// Key and label here are literal strings, not nameof, so the field name SymbolPoz appears
        /// in neither.
        /// </summary>
        public static readonly KolumnaKompletacjaUI SymbolPoz = new KolumnaKompletacjaUI("Symbol", "Symbol", EKolumnaWyrownanie.Lewo, domyslna: true);
        public static readonly KolumnaKompletacjaUI NazwaPoz = new KolumnaKompletacjaUI("Nazwa", "Nazwa", EKolumnaWyrownanie.Lewo, domyslna: true);
        /// <summary>
        /// The positional true is isNumber, which marks quantity as numeric.
        /// </summary>
        public static readonly KolumnaKompletacjaUI Ilosc = new KolumnaKompletacjaUI("Ilość", nameof(Ilosc), EKolumnaWyrownanie.Prawo, true, domyslna: true);
        public static readonly KolumnaKompletacjaUI Jm = new KolumnaKompletacjaUI("Jm.", nameof(Jm), EKolumnaWyrownanie.Srodek, domyslna: true);
        /// <summary>
        /// The only column built with canNotDelete set.
        /// </summary>
        public static readonly KolumnaKompletacjaUI Zeskanowano = new KolumnaKompletacjaUI("Zeskanowano", nameof(Zeskanowano), EKolumnaWyrownanie.Prawo, true, domyslna: true, canNotDelete: true);
        public static readonly KolumnaKompletacjaUI SymbolUDostawcy = new KolumnaKompletacjaUI("SKU Dostawcy", nameof(SymbolUDostawcy), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI Dostawca = new KolumnaKompletacjaUI("Dostawca", "Dostawca", EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI Producent = new KolumnaKompletacjaUI("Producent", nameof(Producent), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI EAN = new KolumnaKompletacjaUI("Kod kreskowy", "KodKreskowy", EKolumnaWyrownanie.Srodek);
        public static readonly KolumnaKompletacjaUI Grupa = new KolumnaKompletacjaUI("Grupa", "Grupa", EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI Uwagi = new KolumnaKompletacjaUI("Uwagi", nameof(Uwagi), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI Opis = new KolumnaKompletacjaUI("Opis", nameof(Opis), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI OpisPozycji = new KolumnaKompletacjaUI("Opis poz.", nameof(OpisPozycji), EKolumnaWyrownanie.Lewo);
        /// <summary>
        /// The eight PW columns differ only in label and key, with labels numbered 1 to 8.
        /// </summary>
        public static readonly KolumnaKompletacjaUI PW1 = new KolumnaKompletacjaUI("Pole 1", nameof(PW1), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW2 = new KolumnaKompletacjaUI("Pole 2", nameof(PW2), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW3 = new KolumnaKompletacjaUI("Pole 3", nameof(PW3), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW4 = new KolumnaKompletacjaUI("Pole 4", nameof(PW4), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW5 = new KolumnaKompletacjaUI("Pole 5", nameof(PW5), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW6 = new KolumnaKompletacjaUI("Pole 6", nameof(PW6), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW7 = new KolumnaKompletacjaUI("Pole 7", nameof(PW7), EKolumnaWyrownanie.Lewo);
        public static readonly KolumnaKompletacjaUI PW8 = new KolumnaKompletacjaUI("Pole 8", nameof(PW8), EKolumnaWyrownanie.Lewo);
    }
}

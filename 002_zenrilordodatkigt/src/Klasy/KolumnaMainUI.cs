/*
 * Describes the selectable columns of the main view. Each column pairs a display caption (Nazwa)
 * with a key (Symbol) and carries sort and width settings. Eighteen shared static instances form
 * the catalogue. Wszystkie returns them in a new list sorted by caption, and Domyslne narrows that
 * to the eight flagged as default. Because both lists hold the shared instances, changing
 * IsSorted, SortingOrder or FillWidth on an item changes it for every caller.
 */
using System.Collections.Generic;
using System.Linq;


namespace zenrilor.dodatki.gt.Klasy
{
    public sealed class KolumnaMainUI
    {
        public string Nazwa { get; set; }

        public string Symbol { get; set; }

        public bool Domyslna { get; set; }

        public bool IsSorted { get; set; }

        public short SortingOrder { get; set; }

        public float FillWidth { get; set; } = 100f;

        /// <summary>
        /// Lets outside code build instances through the setters. Such objects are distinct from
        /// the catalogue, and with no Equals override they never compare equal to a static field,
        /// even with the same Symbol.
        /// </summary>
        public KolumnaMainUI() { }

        /// <summary>
        /// Reachable only from the static fields below. FillWidth keeps its 100 default here.
        /// </summary>
        private KolumnaMainUI(string nazwa, string symbol, bool domyslna = false)
        {
            Nazwa = nazwa;
            Symbol = symbol;
            Domyslna = domyslna;
        }

        /// <summary>
        /// The true flags decide what Domyslne returns: DataWystawienia, Numer, Kontrahent,
        /// Priorytet, Operator, Rozpoczecie, Zakonczenie and Status.
        /// </summary>
        public static readonly KolumnaMainUI DataWystawienia = new KolumnaMainUI("Data wystawienia", "DataWystawienia", true);
        public static readonly KolumnaMainUI Numer = new KolumnaMainUI("Numer", "Numer", true);
        public static readonly KolumnaMainUI NumerDokPow = new KolumnaMainUI("Powiązany z", "NumerDokPow", false);
        public static readonly KolumnaMainUI NumerOryginalny = new KolumnaMainUI("Nr oryginalny", "NumerOryginalny", false);
        /// <summary>
        /// Caption and key differ here, as they do for KhSymbol and KhEmail, so a lookup by key has
        /// to use Symbol rather than Nazwa.
        /// </summary>
        public static readonly KolumnaMainUI Kontrahent = new KolumnaMainUI("Kontrahent", "Kh_Nazwa", true);
        public static readonly KolumnaMainUI WartoscBrutto = new KolumnaMainUI("Wartość brutto", "WartoscBrutto", false);
        public static readonly KolumnaMainUI Priorytet = new KolumnaMainUI("Priorytet", "Priorytet", true);
        public static readonly KolumnaMainUI Operator = new KolumnaMainUI("Operator", "Operator", true);
        public static readonly KolumnaMainUI WystawcaDok = new KolumnaMainUI("Wystawił", "WystawcaDok", false);
        public static readonly KolumnaMainUI Rozpoczecie = new KolumnaMainUI("Rozpoczęto", "Rozpoczecie", true);
        public static readonly KolumnaMainUI Zakonczenie = new KolumnaMainUI("Zakończono", "Zakonczenie", true);
        public static readonly KolumnaMainUI CzasOperacji = new KolumnaMainUI("Czas operacji", "CzasOperacji", false);
        public static readonly KolumnaMainUI Status = new KolumnaMainUI("Status", "Status", true);
        public static readonly KolumnaMainUI KhSymbol = new KolumnaMainUI("Symbol KH", "Kh_Symbol", false);
        public static readonly KolumnaMainUI KhEmail = new KolumnaMainUI("Email", "Kh_Email", false);
        public static readonly KolumnaMainUI Kategoria = new KolumnaMainUI("Kategoria", "Kategoria", false);
        public static readonly KolumnaMainUI Uwagi = new KolumnaMainUI("Uwagi", "Uwagi", false);
        public static readonly KolumnaMainUI Podtytul = new KolumnaMainUI("Podtytul", "Podtytul", false);


        /// <summary>
        /// Returning the caption means list controls and string formatting show Nazwa.
        /// </summary>
        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Builds a fresh list on every call, so callers may add or remove entries without touching
        /// the catalogue. OrderBy uses the current culture's string comparison, which puts "Czas
        /// operacji" first.
        /// </summary>
        public static List<KolumnaMainUI> Wszystkie()
        {
            return new List<KolumnaMainUI>
            {
                DataWystawienia,
                Numer,
                NumerDokPow,
                NumerOryginalny,
                Kontrahent,
                WartoscBrutto,
                Priorytet,
                Operator,
                WystawcaDok,
                Rozpoczecie,
                Zakonczenie,
                CzasOperacji,
                Status,
                KhSymbol,
                KhEmail,
                Kategoria,
                Uwagi,
                Podtytul
            }.OrderBy(x => x.Nazwa).ToList();
        }

        /// <summary>
        /// Goes through Wszystkie, so the result keeps caption order and is also a new list each
        /// call.
        /// </summary>
        public static List<KolumnaMainUI> Domyslne()
        {
            return Wszystkie().Where(x => x.Domyslna).ToList();
        }
    }
}

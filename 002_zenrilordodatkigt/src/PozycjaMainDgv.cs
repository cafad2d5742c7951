/*
 * One row of the main document grid: the document's own fields are stored here, while priority,
 * status, times, operator and duration are read live from the attached Kompletacja. Because
 * Kompletacja starts as a fresh record, a row with no stored picking data shows Zwykly,
 * Nieskompletowana and "nieprzypisany".
 */
using zenrilor.dodatki.gt.Klasy;
using System;

namespace zenrilor.dodatki.gt
{
    public class PozycjaMainDgv
    {
        public System.DateTime DataWystawienia { get; set; }
        public string Numer { get; set; }
        public string NumerDokPow { get; set; }
        public string NumerOryginalny { get; set; }
        public string Kontrahent { get; set; }
        public decimal WartoscBrutto { get; set; }
        public string Kategoria { get; set; }
        public string Podtytul { get; set; }
        public string Uwagi { get; set; }
        public string Kh_NIP { get; set; }
        public string Kh_Nazwa { get; set; }
        public string Kh_Symbol { get; set; }
        public string Kh_Email { get; set; }
        public int DokSubID { get; set; }
        public int DokSubTyp { get; set; }
        public string Priorytet { get { return Kompletacja.Priorytet.Nazwa; } }
        public string Status { get { return Kompletacja.Status.Nazwa; } }
        public DateTime? Rozpoczecie { get { return Kompletacja.CzasRozpoczecia; } }
        public DateTime? Zakonczenie { get { return Kompletacja.CzasZakonczenia; } }
        public string Operator { get { return Kompletacja.Operator; } }
        /// <summary>
        /// Formats the stored seconds as HH:MM:SS, so 3725 becomes "01:02:05"; zero or negative
        /// gives null, and the cell stays empty.
        /// </summary>
        public string CzasOperacji
        {
            get
            {
                if (Kompletacja.CzasOperacji > 0)
                {
                    var ts = TimeSpan.FromSeconds(Kompletacja.CzasOperacji);

                    return ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2"); ;
                }
                return null;

            }
        }
        public string WystawcaDok { get; set; }
        public Kompletacja Kompletacja { get; set; } = new Kompletacja();
    }
}

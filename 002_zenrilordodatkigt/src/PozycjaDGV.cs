/*
 * Holds one row of values in public settable properties with no logic, so each value is whatever
 * the caller assigns.
 */
using System;

namespace zenrilor.dodatki.gt
{
    public class PozycjaDGV
    {
        public DateTime DataWystawienia { get; set; }
        public string Numer { get; set; }
        public string NumerDokPow { get; set; }
        public string NumerOryginalny { get; set; }
        public string Kontrahent { get; set; }
        public decimal WartoscBrutto { get; set; }
        public Priorytet Priorytet { get; set; }
        public string Operator { get; set; }
        /// <summary>
        /// Nullable, so a row can carry no start or end time, and nothing here checks that the end
        /// follows the start.
        /// </summary>
        public DateTime? Rozpoczecie { get; set; }
        public DateTime? Zakonczenie { get; set; }
        /// <summary>
        /// Stored as text and not derived from the two times above, so nothing keeps it in step
        /// with them.
        /// </summary>
        public string CzasOperacji { get; set; }
        public Status Status { get; set; }
        public string UwagiKomplementacji { get; set; }
        public string Kh_NIP { get; set; }
        public string Kh_Nazwa { get; set; }
        public int DokSubID { get; set; }
        public int KompletacjaID { get; set; }

        /// <summary>
        /// Leaves strings null, numbers zero and the non-nullable date at DateTime.MinValue until
        /// they are set.
        /// </summary>
        public PozycjaDGV() { }
    }
}

/*
 * Holds the picking record for one document: its ids, status, operator, start and end times,
 * duration, priority, notes and item list. A new record starts as Nieskompletowana with priority
 * Zwykly, operator "nieprzypisany" and an empty item list.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.Collections.Generic;

namespace zenrilor.dodatki.gt
{
    public class Kompletacja
    {
        public int ID { get; set; }
        public int ID_SubId { get; set; }
        public Status Status { get; set; } = Status.Nieskompletowana;
        public string Operator { get; set; } = "nieprzypisany";
        public DateTime? CzasRozpoczecia { get; set; }
        public DateTime? CzasZakonczenia { get; set; }
        /// <summary>
        /// Read as a count of seconds by PozycjaMainDgv.CzasOperacji, which shows nothing when it
        /// is zero or less.
        /// </summary>
        public int CzasOperacji { get; set; }
        public Priorytet Priorytet { get; set; } = Priorytet.Zwykly;
        public string Uwagi { get; set; }
        public List<KompletacjaPozycje> Pozycje { get; set; }= new List<KompletacjaPozycje>();
        public Kompletacja() { }
    }
}

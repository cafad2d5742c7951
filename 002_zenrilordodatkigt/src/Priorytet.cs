using System;
using System.Collections.Generic;

namespace zenrilor.dodatki.gt
{
    /// <summary>
    /// A fixed set of priority levels, each with a display name and a numeric value from -2 to 2,
    /// plus Wszystkie with 999 as a "show all" filter entry. Lista gives the five real levels from
    /// highest to lowest, and ListaFiltrowania adds Wszystkie at the end. Equality needs both name
    /// and value to match. CompareTo orders higher values first, so an ascending sort lists
    /// Najwyzszy before Najnizszy.
    /// </summary>
    public class Priorytet : IComparable
    {
        public int Wartosc { get; set; }
        public string Nazwa { get; set; }
        public static readonly Priorytet Najwyzszy = new Priorytet("Najwyższy", 2);
        public static readonly Priorytet Wysoki = new Priorytet("Wysoki", 1);
        public static readonly Priorytet Zwykly = new Priorytet("Zwykły", 0);
        public static readonly Priorytet Niski = new Priorytet("Niski", -1);
        public static readonly Priorytet Najnizszy = new Priorytet("Najniższy", -2);

        /// <summary>
        /// Appears only in ListaFiltrowania, not in Lista.
        /// </summary>
        public static readonly Priorytet Wszystkie = new Priorytet("Wszystkie", 999);

        public Priorytet(string nazwa, int wartosc)
        {
            Nazwa = nazwa;
            Wartosc = wartosc;
        }

        public override string ToString()
        {
            return Nazwa;
        }

        public static List<Priorytet> Lista()
        {
            return new List<Priorytet>() {
                Priorytet.Najwyzszy,
                Priorytet.Wysoki,
                Priorytet.Zwykly,
                Priorytet.Niski,
                Priorytet.Najnizszy
            };
        }
        /// <summary>
        /// Builds a new list on each call, so adding Wszystkie does not change what Lista returns.
        /// </summary>
        public static List<Priorytet> ListaFiltrowania()
        {
            var l = Lista();
            l.Add(Priorytet.Wszystkie);
            return l;
        }
        public override bool Equals(object obj)
        {
            var item = obj as Priorytet;
            if (item == null) return false;
            return this.Equals(item);
        }

        public bool Equals(Priorytet obj)
        {
            if (this.Nazwa == obj.Nazwa && this.Wartosc == obj.Wartosc)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Anything that is not a Priorytet, including null, compares as -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            Priorytet p = obj as Priorytet;
            if (p != null)
            {
                return this.CompareTo(p);
            }
            return -1;
        }

        /// <summary>
        /// Reversed order: Wysoki (1) against Najwyzszy (2) gives 1, so Najwyzszy sorts first; a
        /// null argument gives -1.
        /// </summary>
        public int CompareTo(Priorytet obj)
        {
            if (obj == null)
            {
                return -1;
            }
            if (obj.Wartosc > this.Wartosc)
            {
                return 1;
            }
            if (obj.Wartosc == this.Wartosc)
            {
                return 0;
            }
            return -1;
        }
    }
}

/*
 * A fixed set of picking states, each with a display name and a numeric value, plus Wszystkie with
 * 999 as a "show all" filter entry. The numeric value is what UstawieniaUI stores in the settings
 * and uses to find the state again. Two instances are equal only when both their name and their
 * value match.
 */
using System;
using System.Collections.Generic;

namespace zenrilor.dodatki.gt
{
    public class Status
    {
        public int Wartosc { get; set; }
        public string Nazwa { get; set; }

        public static readonly Status Skompletowana = new Status("Skompletowana", 2);
        public static readonly Status Nieskompletowana = new Status("Nieskompletowana", 0);
        public static readonly Status Rozpoczeta = new Status("Rozpoczęta", 1);
        public static readonly Status Wstrzymana = new Status("Wstrzymana", -1);

        public static readonly Status Wszystkie = new Status("Wszystkie", 999);

        public Status(string nazwa, int wartosc)
        {
            this.Nazwa = nazwa;
            this.Wartosc = wartosc;
        }

        public override string ToString()
        {
            return Nazwa;
        }

        /// <summary>
        /// Lists the states in the order Nieskompletowana, Skompletowana, Rozpoczeta, Wstrzymana,
        /// which is not the order of their values; a new list is returned on each call.
        /// </summary>
        public static List<Status> Lista()
        {
            return new List<Status>(){
                Status.Nieskompletowana,
                Status.Skompletowana,
                Status.Rozpoczeta,
                Status.Wstrzymana
            };
        }
        /// <summary>
        /// Adds Wszystkie to a fresh copy, so the list from Lista is left unchanged.
        /// </summary>
        public static List<Status> ListaFiltrowania()
        {
            var l = Lista();
            l.Add(Status.Wszystkie);
            return l;
        }
        /// <summary>
        /// Objects that are not Status, and null, are never equal to this state.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Status;
            if (item == null) return false;
            return this.Equals(item);
        }

        public bool Equals(Status obj)
        {
            if (this.Nazwa == obj.Nazwa && this.Wartosc == obj.Wartosc)
            {
                return true;
            }
            return false;
        }


    }
}

/*
 * Describes one line to be picked: the item, its kind, the ordered quantity, the quantity scanned
 * so far, and codes for matching scans. A component of a set is marked with JestSkladnikiem, and
 * its symbol and name are then indented for display while the raw values stay available.
 * Zatwierdzone and MaIlosc compare the ordered and scanned quantities. Two lines are equal when
 * their item, kind, unit, quantity, codes, description and raw texts match, so scan progress does
 * not affect equality.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.Collections.Generic;

namespace zenrilor.dodatki.gt
{
    public class PozycjaKompletacji
    {
        /// <summary>
        /// Raw symbol and name, kept separate from the indented text that the public getters
        /// return.
        /// </summary>
        string _Symbol, _Nazwa;
        public RodzajPozycji ERodzaj { get; set; }
        /// <summary>
        /// For a component, "ABC" is returned as "   ABC"; SymbolOryg gives the text without the
        /// indent.
        /// </summary>
        public string Symbol { get { return JestSkladnikiem ? "   " + _Symbol : _Symbol; } set { _Symbol = value; } }
        public string SymbolOryg { get { return _Symbol; } }
        public string Nazwa { get { return JestSkladnikiem ? "   " + _Nazwa : _Nazwa; } set { _Nazwa = value; } }
        public string Uwagi { get; set; }
        public string Opis { get; set; }
        public string OpisPozycji { get; set; }
        public int IdTwSGT { get; set; }
        public string Jm { get; set; }
        public decimal Ilosc { get; set; }
        public decimal Zeskanowano { get; set; }
        public string KodKreskowy { get; set; }
        public string KodDostawy { get; set; }
        public string SymbolUDostawcy { get; set; }
        public string Dostawca { get; set; }
        public string Producent { get; set; }
        public string Grupa { get; set; }
        public string PW1 { get; set; }
        public string PW2 { get; set; }
        public string PW3 { get; set; }
        public string PW4 { get; set; }
        public string PW5 { get; set; }
        public string PW6 { get; set; }
        public string PW7 { get; set; }
        public string PW8 { get; set; }
        /// <summary>
        /// Further codes for the item besides KodKreskowy; the constructor starts it as an empty
        /// list.
        /// </summary>
        public List<string> KodyDodatkowe { get; set; }
        public bool JestSkladnikiem { get; set; }
        public int IdPozSub { get; set; }
        /// <summary>
        /// Short code for the kind: K, O, T, U or UJ, and an empty string for any other
        /// RodzajPozycji value.
        /// </summary>
        public string Rodzaj
        {
            get
            {
                if(ERodzaj == RodzajPozycji.Komplet)
                {
                    return "K";
                }
                else if (ERodzaj == RodzajPozycji.Opakowanie)
                {
                    return "O";
                }
                else if (ERodzaj == RodzajPozycji.Towar)
                {
                    return "T";
                }
                else if (ERodzaj == RodzajPozycji.Usluga)
                {
                    return "U";
                }
                else if (ERodzaj == RodzajPozycji.UslugaJednorazowa)
                {
                    return "UJ";
                }
                return "";
            }
        }
        public RodzajZatwierdzenia RodzajZatwierdzenia { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public List<PozycjaKompletacji> Skladniki { get; set; }
        /// <summary>
        /// Requires an exact match: ordered 5 and scanned 5 gives true, while scanned 4 or 6 gives
        /// false.
        /// </summary>
        public bool Zatwierdzone
        {
            get
            {
                if (Ilosc == Zeskanowano) return true; return false;
            }
        }
        /// <summary>
        /// Unlike Zatwierdzone, this also holds after overscanning: ordered 5 and scanned 6 gives
        /// true, scanned 4 gives false.
        /// </summary>
        public bool MaIlosc
        {
            get
            {
                if (Ilosc <= Zeskanowano) return true; return false;
            }
        }
        /// <summary>
        /// Text fields used for display and matching start empty rather than null; Jm, Uwagi, the
        /// supplier fields and the PW fields stay null.
        /// </summary>
        public PozycjaKompletacji()
        {
            ERodzaj = RodzajPozycji.Towar;
            Symbol = "";
            Nazwa = "";
            Opis = "";
            OpisPozycji = "";
            KodKreskowy = "";
            KodDostawy = "";
            JestSkladnikiem = false;
            KodyDodatkowe = new List<string>();
        }
        /// <summary>
        /// Maps the numeric kind codes 1, 2, 4, 8 and 0 to Towar, Usluga, Opakowanie, Komplet and
        /// UslugaJednorazowa; any other number leaves ERodzaj unchanged.
        /// </summary>
        public void UstawRodzaj(int r)
        {
            if (r == 1)
            {
                this.ERodzaj = RodzajPozycji.Towar;
            }
            else if (r == 2)
            {
                this.ERodzaj = RodzajPozycji.Usluga;
            }
            else if (r == 4)
            {
                this.ERodzaj = RodzajPozycji.Opakowanie;
            }
            else if (r == 8)
            {
                this.ERodzaj = RodzajPozycji.Komplet;
            }
            else if (r == 0)
            {
                this.ERodzaj = RodzajPozycji.UslugaJednorazowa;
            }
        }
        /// <summary>
        /// Objects that are not PozycjaKompletacji, and null, are never equal to this line.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as PozycjaKompletacji;
            if (item == null) return false;
            return this.Equals(item);
        }
        /// <summary>
        /// Compares _Symbol and _Nazwa rather than Symbol and Nazwa, so the display indent plays no
        /// part; Zeskanowano, Uwagi, Opis and the supplier fields are ignored.
        /// </summary>
        public bool Equals(PozycjaKompletacji pozIn)
        {
            // Return true if the fields match.
            // Note that the base class is not invoked because it is
            // System.Object, which defines Equals as reference equality.
            if (this.IdTwSGT != pozIn.IdTwSGT) return false;
            if (this.ERodzaj != pozIn.ERodzaj) return false;
            if (this.JestSkladnikiem != pozIn.JestSkladnikiem) return false;
            if (this.KodDostawy != pozIn.KodDostawy) return false;
            if (this.Jm != pozIn.Jm) return false;
            if (this.Ilosc != pozIn.Ilosc) return false;
            if (this.OpisPozycji != pozIn.OpisPozycji) return false;
            if (this._Symbol != pozIn._Symbol) return false;
            if (this._Nazwa != pozIn._Nazwa) return false;
            if (this.KodKreskowy != pozIn.KodKreskowy) return false;
            return true;
        }
    }
}

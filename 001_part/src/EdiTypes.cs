/*
 * Plain data holders for Subiekt document headers with their positions and for small dictionary
 * rows: payment forms, document categories, bank accounts and warehouses. The dictionary types are
 * filled once through their constructors and print as their name, and FormaPlatnosci also prints
 * its day count.
 */
using System;
using System.Collections.Generic;

// Another version of the one-class files' types, kept apart in a namespace of its own.
namespace Edi
{
    /// <summary>
    /// Header of one document with its counterparty data and positions. Pozycje starts as an empty
    /// list rather than null, so callers can add positions without a check.
    /// </summary>
    public class SimpleDokInfo
    {
        public int IDSGT { get; set; }
        public int Typ { get; set; }
        public DateTime DataWystawienia { get; set; }
        public string Numer { get; set; }
        public string NumerDokPow { get; set; }
        public string NumerOryginalny { get; set; }
        public decimal WatroscBrutto { get; set; }
        public string Status { get; set; }
        public string Kh_Symbol { get; set; }
        public string Kh_EMail { get; set; }
        public string Kh_NIP { get; set; }
        public int MagOdbiorczyId { get; set; }
        public string Kh_Nazwa { get; set; }
        public string Wystawil { get; set; }
        public string Podtytul { get; set; }
        public string Uwagi { get; set; }
        /// <summary>
        /// Holds "- brak -" until a caller assigns a category name.
        /// </summary>
        public string Kategoria { get; set; } = "- brak -";
        public List<PozycjaDok> Pozycje { get; set; } = new List<PozycjaDok>();
        public override string ToString()
        {
            // Numer is null for a NULL dok_NrPelny, which PobierzDokumenty allows; it shows as "".
            return Numer ?? "";
        }

    }

    /// <summary>
    /// One document position. ToString yields Symbol, which is null until it is set.
    /// </summary>
    public class PozycjaDok
    {
        public int ID { get; set; }
        public int TowId { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public int Jm { get; set; }
        public decimal Ilosc { get; set; }
        public decimal CenaZakupuNetto { get; set; }
        public decimal WartoscNettoPoRabacie { get; set; }
        /// <summary>
        /// Pole z listy cech dodanych
        /// </summary>
        public int PolecechaDodanych { get; set; }
        public override string ToString()
        {
            return Symbol;
        }

    }

    /// <summary>
    /// Payment form with its term in days. ToString joins the two, so Nazwa "X" with Dni 14 prints
    /// "X | 14".
    /// </summary>
    public class FormaPlatnosci
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public int Dni { get; set; }
        public FormaPlatnosci(int id, string nazwa, int dni)
        {
            ID = id;
            Nazwa = nazwa;
            Dni = dni;
        }
        public override string ToString()
        {
            return $"{Nazwa} | {Dni}";
        }
    }

    public class KategoriaDokumentu
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public KategoriaDokumentu(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }
        public override string ToString()
        {
            return $"{Nazwa}";
        }
    }

    /// <summary>
    /// Bank account. Podstawowy carries the row's flag as given, and printing shows only Nazwa.
    /// </summary>
    public class Rachunek
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public bool Podstawowy { get; set; }
        public Rachunek(int id, string nazwa, bool podstawowy)
        {
            ID = id;
            Nazwa = nazwa;
            Podstawowy = podstawowy;
        }
        public override string ToString()
        {
            return $"{Nazwa}";
        }
    }

    public class Magazyn
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        /// <summary>
        /// The name comes first and the id second here, the reverse of the other dictionary types'
        /// constructors.
        /// </summary>
        public Magazyn(string nazwa, int id)
        {
            ID = id;
            Nazwa = nazwa;
        }
        public override string ToString()
        {
            return $"{Nazwa}";
        }
    }
}

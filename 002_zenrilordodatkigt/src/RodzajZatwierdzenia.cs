namespace zenrilor.dodatki.gt
{
    /// <summary>
    /// How a line's quantity was confirmed; stored as smallint in KompletacjaPozycje.
    /// </summary>
    public enum RodzajZatwierdzenia
    {
        Brak = 0,
        Czytnik = 1,
        Reczne = 2,
        Automatyczne = 3
    }
}

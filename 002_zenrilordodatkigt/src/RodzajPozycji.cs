/*
 * Five kinds of line, with implicit values 0 through 4.
 */
namespace zenrilor.dodatki.gt
{
    public enum RodzajPozycji
    {
        Towar,
        Usluga,
        Opakowanie,
        Komplet,
        UslugaJednorazowa
    }
}

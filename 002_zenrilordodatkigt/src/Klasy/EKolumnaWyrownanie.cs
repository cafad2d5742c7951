/*
 * Three alignment values, numbered 0 to 2 in declaration order.
 */
namespace zenrilor.dodatki.gt.Klasy
{
    public enum EKolumnaWyrownanie
    {
        Lewo,
        Srodek,
        Prawo
    }
}

/// <summary>
/// Holds ID, Nazwa, Waluta and a Podstawowy flag; the two-argument constructor sets Podstawowy to
/// false, and Waluta stays null until assigned.
/// </summary>
public class Rachunek
{
    public int ID { get; set; }
    public string Nazwa { get; set; }
    public string Waluta { get; set; }
    public bool Podstawowy { get; set; }

    public Rachunek(int id, string nazwa)
    {
        ID = id;
        Nazwa = nazwa;
        Podstawowy = false;
    }
    public Rachunek(int id, string nazwa, bool podstawowy)
    {
        ID = id;
        Nazwa = nazwa;
        Podstawowy = podstawowy;
    }
}

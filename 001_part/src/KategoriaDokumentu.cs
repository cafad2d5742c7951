/// <summary>
/// Pairs an ID with a Nazwa; the parameterless constructor gives ID -1 and an empty Nazwa.
/// </summary>
public class KategoriaDokumentu
{
    public int ID { get; set; }
    public string Nazwa { get; set; }

    public KategoriaDokumentu()
    {
        ID = -1;
        Nazwa = "";
    }

    public KategoriaDokumentu(int id, string nazwa)
    {
        this.ID = id;
        this.Nazwa = nazwa;
    }
}

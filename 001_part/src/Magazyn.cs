/// <summary>
/// Symbol and Id pair whose private setters are assigned only by the constructor.
/// </summary>
public class Magazyn
{
    public string Symbol { get; private set; }
	public int Id { get; private set; }

    public Magazyn(string symbol, int id)
    {
        Symbol = symbol;
		Id = id;
    }
}

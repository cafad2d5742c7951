/*
 * Holds one user's id, login, first and last names and password; Nazwa joins the last name, a
 * space and the first name.
 */
namespace zenrilor.dodatki.gt
{
    public class InsUzytkownik
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Nazwa { get { return Nazwisko + " " + Imie; } }
        public string Haslo { get; set; }
    }
}

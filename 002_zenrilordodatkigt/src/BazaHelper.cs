/*
 * Keeps one shared SQL Server connection-string builder and uses it for every database call:
 * creating, upgrading, checking and dropping the program's database, and reading and writing
 * Kompletacja header rows with their KompletacjaPozycje line items. UstawDaneSQL must run first,
 * since every other method that connects reads the stored builder. Server-level steps clear
 * InitialCatalog so they connect without naming a database. CzyIstniejeJuzBaza, Instaluj and
 * Aktualizuj_100_do_200 set it to the database name when they succeed, and that is what points
 * CzyDbVer2 and the data methods at the program's database. Each call to the server runs on a
 * connection opened for it, which is closed again before the method returns or rethrows.
 */
using zenrilor.dodatki.gt.Klasy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    /// <summary>
    /// All members are static and share SqlConnString, so calls are not isolated from one another:
    /// a method that changes InitialCatalog changes it for every later call in the process.
    /// </summary>
    public static class BazaHelper
    {
        /// <summary>
        /// Null until UstawDaneSQL runs; every method that connects dereferences it, so calling one
        /// earlier ends in a NullReferenceException.
        /// </summary>
        private static SqlConnectionStringBuilder SqlConnString;
        /// <summary>
        /// Stores the caller's builder object itself, so the changes made here and every later
        /// change to InitialCatalog are visible through the caller's reference too.
        /// </summary>
        public static void UstawDaneSQL(SqlConnectionStringBuilder sqlConnString)
        {
            SqlConnString = sqlConnString;
            // Whatever text AttachDBFilename holds is appended after a semicolon and parsed again
            // as further connection-string keywords, then the property itself is set to empty.
            SqlConnString.ConnectionString = SqlConnString.ConnectionString + ";" + SqlConnString.AttachDBFilename;
            SqlConnString.AttachDBFilename = "";
        }

        /// <summary>
        /// Sprawdza czy istnieje baza programu.
        /// </summary>
        /// <returns></returns>
        public static bool CzyIstniejeJuzBaza(string nazwaBazy)
        {
            // Server-level check: lists every database on the server and compares names, rather
            // than trying to open the database and failing.
            SqlConnection connection = new SqlConnection();
            try
            {
                // With no catalog the connection opens in the login's default database, which is
                // enough to read the server-wide database list.
                SqlConnString.InitialCatalog = "";
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                // The "Databases" schema collection has one row per database on the server, with
                // its name in the database_name column.
                DataTable t = connection.GetSchema("Databases");
                List<string> listaBaz = new List<string>();
                foreach (DataRow dr in t.Rows)
                {
                    string databaseName = dr.Field<string>("database_name");
                    listaBaz.Add(databaseName);
                }
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
                // Letter case is ignored, as in SQL Server's database names.
                if (listaBaz.Contains(nazwaBazy, StringComparer.OrdinalIgnoreCase))
                {
                    // On a match the shared builder now targets that database for all later calls;
                    // on false InitialCatalog stays empty.
                    SqlConnString.InitialCatalog = nazwaBazy;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
                // Rethrown after closing the connection; InitialCatalog may already be empty at
                // this point.
                throw ex;
            }
        }

        /// <summary>
        /// Sprawdza czy baza jest w wersji >= 200, w przeciwnym wypadku zwraca 0
        /// </summary>
        /// <returns></returns>
        public static int? CzyDbVer2(string nazwaBazy)
        {
            // Runs against whatever database InitialCatalog currently names, so it must follow
            // CzyIstniejeJuzBaza or Instaluj having set it; with an empty catalog the check looks
            // in the login's default database instead.
            SqlConnection connection = new SqlConnection();
            // Stays null if the query returns no row; otherwise holds the last value read, 1 when
            // KompletacjaPozycje exists and 0 when it does not.
            int? isBaza200 = null;
            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                using (SqlCommand cmd = new SqlCommand(Query_SprawdzCzyBaza_200(),
                    connection))
                {
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        isBaza200 = reader.GetInt32(0);
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
                throw ex;
            }
            return isBaza200;
        }



        /// <summary>
        /// Instaluje najnowszą wersję bazy danych.
        /// </summary>
        public static void Instaluj(string nazwaBazy)
        {
            // Creates the database and brings it straight to the newest schema by running both
            // scripts in turn on one server-level connection.
            SqlConnection connection = new SqlConnection();
            // Set only after CREATE DATABASE has succeeded, so the catch block knows whether there
            // is a new database to remove.
            bool utworzonoBaze = false;
            try
            {
                // The database does not exist yet, so the connection must not name it as its
                // catalog.
                SqlConnString.InitialCatalog = "";
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                string query_instalacji_bazy_100 = Query_InstalacjiBazy_100(nazwaBazy);

                // The name is delimited by CytujNazwe, so a name containing spaces or quotes still
                // forms one identifier.
                SqlCommand createDbCommand = new SqlCommand(
                    $"CREATE DATABASE {CytujNazwe(nazwaBazy)}",
                    connection);

                SqlCommand createDbTablesCommand_100 = new SqlCommand(
                    query_instalacji_bazy_100,
                    connection);

                SqlCommand updateDbVerCommand = new SqlCommand(
                    Query_Aktualizuj_100_do_200(nazwaBazy),
                    connection);

                // Order matters: each script begins with USE of the new database, and the second
                // one adds a foreign key to Kompletacja, which the first one creates.
                createDbCommand.ExecuteNonQuery();
                utworzonoBaze = true;
                createDbTablesCommand_100.ExecuteNonQuery();

                updateDbVerCommand.ExecuteNonQuery();

                // Only after both scripts have run is the shared builder pointed at the new
                // database.
                SqlConnString.InitialCatalog = nazwaBazy;
                connection.Close();
            }
            catch (Exception ex)
            {
                // jeżeli się nie udała instalacja bazy to próbujemy ją usunąć
                // żeby nie została uszkodzona baza na serwerze

                // The connection is closed first, since after the scripts' USE it sits in the new
                // database and would keep it from being dropped.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }

                try
                {
                    // Only a database this call created is dropped, never one that already existed
                    // when CREATE DATABASE failed. Any error from the drop is swallowed, so the
                    // caller sees the original exception.
                    if (utworzonoBaze) UsunBaze(nazwaBazy);
                }
                catch { }
                throw ex;
            }
        }


        /// <summary>
        /// Adds the KompletacjaPozycje and Parametry tables to an existing database. The connection
        /// opens with no catalog and the script's USE switches it into nazwaBazy. On a database
        /// that already has either table the CREATE TABLE fails, and AktualizujBaze calls this only
        /// when CzyDbVer2 does not return 1.
        /// </summary>
        public static void Aktualizuj_100_do_200(string nazwaBazy)
        {
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlConnString.InitialCatalog = "";
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                SqlCommand updateDbVerCommand = new SqlCommand(
                    Query_Aktualizuj_100_do_200(nazwaBazy),
                    connection);
                updateDbVerCommand.ExecuteNonQuery();
                // Points the shared builder at the upgraded database for later calls; on failure
                // the catalog stays empty.
                SqlConnString.InitialCatalog = nazwaBazy;
                connection.Close();
            }
            catch (Exception ex)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
                throw ex;
            }
        }

        /// <summary>
        /// Brings an existing database up to the newest schema when needed and does nothing when it
        /// is already there.
        /// </summary>
        public static void AktualizujBaze(string nazwaBazy)
        {
            // Anything but 1 triggers the upgrade, so both 0 (table absent) and null (no result)
            // run the script. An exception from CzyDbVer2 itself escapes here unwrapped.
            if (CzyDbVer2(nazwaBazy) != 1)
            {
                try
                {
                    Aktualizuj_100_do_200(nazwaBazy);
                }
                catch (Exception ex)
                {
                    // The new exception carries the original message text after the prefix, not
                    // the original exception object.
                    throw new Exception("Błąd podczas aktualizacji bazy z wersji 100 do 200: " + ex.Message);
                }
            }
        }




        /// <summary>
        /// Usuwa bazę o zadanej nazwie.
        /// </summary>
        /// <param name="nazwaBazy"></param>
        public static void UsunBaze(string nazwaBazy)
        {
            // Drops the database on the server. Afterwards InitialCatalog stays empty, so later
            // data calls no longer target the dropped database.
            SqlConnection connection = new SqlConnection();
            try
            {
                SqlConnString.InitialCatalog = "";
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();

                // Pooled connections still open in that database would keep it in use and make
                // DROP DATABASE fail, so every pool in the process is cleared first, including
                // pools for other databases.
                SqlConnection.ClearAllPools();

                SqlCommand cmd = new SqlCommand(
                    $"DROP DATABASE {CytujNazwe(nazwaBazy)}",
                    connection);
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception ex)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
                throw ex;
            }
        }

        /// <summary>
        /// Loads header rows without their line items for a set of ID_SubId values in one query. An
        /// ID that has no row is simply absent from the result, and a repeated input ID does not
        /// repeat rows.
        /// </summary>
        public static List<Kompletacja> PobierzDaneDlaDgv(List<int> idikiDokSub)
        {
            List<Kompletacja> kompletacje = new List<Kompletacja>();
            // An empty list matches no record, and "IN ()" would be a syntax error.
            if (idikiDokSub.Count == 0) return kompletacje;
            SqlConnection connection = new SqlConnection();
            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                // The IDs are ints, so joining them yields only digits and commas.
                string idis = string.Join(",", idikiDokSub);
                using (SqlCommand command = new SqlCommand(@"SELECT ID, ID_SubId, Status, Operator, CzasRozpoczecia, CzasZakonczenia, CzasOperacji, Uwagi, Priorytet 
                                FROM Kompletacja 
                                WHERE ID_SubId IN (" + idis + ")", connection))
                {
                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Columns are read by position, so their order must match the SELECT list
                        // above.
                        var kompletacja = new Kompletacja();
                        kompletacja.ID = reader.GetInt32(0);
                        kompletacja.ID_SubId = reader.GetInt32(1);

                        var statusInt = reader.GetInt16(2);
                        // The smallint is matched against the Wartosc of the entries in
                        // Status.Lista(); a value with no matching entry leaves Status null.
                        kompletacja.Status = Status.Lista().Where(s => s.Wartosc == statusInt).FirstOrDefault();
                        // A NULL operator is shown as "nieprzypisany" rather than left null.
                        kompletacja.Operator = reader.IsDBNull(3) ? "nieprzypisany" : reader.GetString(3);
                        // Casting to DateTime? gives both branches of the conditional one type, so
                        // NULL becomes null and any other value becomes a date.
                        kompletacja.CzasRozpoczecia = reader.IsDBNull(4) ? null : reader.GetDateTime(4) as DateTime?;
                        kompletacja.CzasZakonczenia = reader.IsDBNull(5) ? null : reader.GetDateTime(5) as DateTime?;
                        // NULL reads as 0, the same value that DodajKompletacje and
                        // AktualizujKompletacje treat as "no duration".
                        kompletacja.CzasOperacji = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
                        kompletacja.Uwagi = reader.IsDBNull(7) ? "" : reader.GetString(7);
                        // Priorytet is NOT NULL in the schema, with a default of 0, so it is read
                        // without a NULL check.
                        var priorytetInt = reader.GetInt16(8);
                        kompletacja.Priorytet = Priorytet.Lista().Where(p => p.Wartosc == priorytetInt).FirstOrDefault();

                        kompletacje.Add(kompletacja);
                    }
                }
                return kompletacje;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Pobiera obiekt kompletacja z dokumentu
        /// </summary>
        /// <param name="idDokSub">ID_SubID z tabeli adm_TraElem na bazie ERP</param>
        /// <returns></returns>
        public static Kompletacja PobierzKompletacje_ByIdDokSub(int idDokSub)
        {
            SqlConnection connection = new SqlConnection();
            // Stays null, and is returned as null, when no header row has this ID_SubId; in that
            // case no line items are queried.
            Kompletacja kompletacja = null;

            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                using (SqlCommand command = new SqlCommand(
                    @"SELECT ID, ID_SubId, Status, Operator, CzasRozpoczecia, CzasZakonczenia, CzasOperacji, Uwagi, Priorytet 
                                FROM Kompletacja 
                                WHERE ID_SubId=" + idDokSub.ToString(), connection))
                {
                    SqlDataReader reader = command.ExecuteReader();

                    // If several header rows share this ID_SubId, each one read replaces the
                    // previous object, so the last row returned is kept and only its line items
                    // are loaded.
                    while (reader.Read())
                    {
                        kompletacja = new Kompletacja();
                        kompletacja.ID = reader.GetInt32(0);
                        kompletacja.ID_SubId = reader.GetInt32(1);

                        var statusInt = reader.GetInt16(2);
                        kompletacja.Status = Status.Lista().Where(s => s.Wartosc == statusInt).FirstOrDefault();
                        kompletacja.Operator = reader.IsDBNull(3) ? "nieprzypisany" : reader.GetString(3);
                        kompletacja.CzasRozpoczecia = reader.IsDBNull(4) ? null : reader.GetDateTime(4) as DateTime?;
                        kompletacja.CzasZakonczenia = reader.IsDBNull(5) ? null : reader.GetDateTime(5) as DateTime?;
                        kompletacja.CzasOperacji = reader.IsDBNull(6) ? 0 : reader.GetInt32(6);
                        kompletacja.Uwagi = reader.IsDBNull(7) ? "" : reader.GetString(7);
                        var priorytetInt = reader.GetInt16(8);
                        kompletacja.Priorytet = Priorytet.Lista().Where(p => p.Wartosc == priorytetInt).FirstOrDefault();
                    }
                    // Closed before the next command on the same connection, since a connection
                    // without MARS allows only one open reader at a time.
                    reader.Close();
                }

                if (kompletacja != null)
                {
                    using (SqlCommand command = new SqlCommand(@"SELECT ID, KompletacjaID, IdTwERP, SymbolTwERP, IdPozERP, NrPartii, RodzajZatwierdzenia, Ilosc, Zeskanowano 
                                FROM KompletacjaPozycje 
                                WHERE KompletacjaID=" + kompletacja.ID.ToString(), connection))
                    {
                        SqlDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            var pozycja = new Klasy.KompletacjaPozycje();
                            pozycja.ID = reader.GetInt32(0);
                            pozycja.KompletacjaID = reader.GetInt32(1);
                            pozycja.IdTwERP = reader.GetInt32(2);
                            pozycja.SymbolTwERP = reader.GetString(3);
                            pozycja.IdPozERP = reader.GetInt32(4);
                            // A NULL batch number becomes an empty string.
                            pozycja.NrPartii = reader.IsDBNull(5) ? "" : reader.GetString(5);

                            try
                            {
                                // Enum.Parse on the number's text accepts any integer, whether or
                                // not it is a defined member. A NULL column makes GetInt16 throw,
                                // and the empty catch then leaves RodzajZatwierdzenia as the new
                                // object set it.
                                var rodzajZatInt = reader.GetInt16(6);
                                pozycja.RodzajZatwierdzenia = (RodzajZatwierdzenia)Enum.Parse(typeof(RodzajZatwierdzenia), rodzajZatInt.ToString());

                            }
                            catch { }

                            // FLOAT columns come back as double and are converted to decimal for
                            // the object's quantities.
                            pozycja.Ilosc = Convert.ToDecimal(reader.GetDouble(7));
                            pozycja.Zeskanowano = Convert.ToDecimal(reader.GetDouble(8));

                            kompletacja.Pozycje.Add(pozycja);
                        }
                        reader.Close();
                    }
                }
                return kompletacja;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Changes the priority of an existing header found by its primary key ID, not by ID_SubId,
        /// and returns false when no row has that ID.
        /// </summary>
        public static bool ZmienPriorytet(int idKompl, Priorytet priorytet)
        {
            bool rezultat = false;
            SqlConnection connection = new SqlConnection();
            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                SqlCommand insertCommand = new SqlCommand(
                @"UPDATE Kompletacja SET Priorytet = @p WHERE ID = @idk", connection);
                insertCommand.Parameters.AddWithValue("@p", priorytet.Wartosc);
                insertCommand.Parameters.AddWithValue("@idk", idKompl);
                // ExecuteNonQuery returns the number of rows the UPDATE affected; a count of 0
                // leaves the result false.
                if (insertCommand.ExecuteNonQuery() > 0)
                {
                    rezultat = true;
                }
                return rezultat;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Creates a bare header row for document idSubDok with Status 0 and the given priority,
        /// leaving every nullable column NULL. Each call adds a new row.
        /// </summary>
        public static bool UstawPriorytet(int idSubDok, Priorytet priorytet)
        {
            bool rezultat = false;
            SqlConnection connection = new SqlConnection();
            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                SqlCommand insertCommand = new SqlCommand(
                    @"INSERT INTO Kompletacja (ID_SubId, Status, Priorytet) VALUES (@idsub, 0, @p)", connection);
                insertCommand.Parameters.AddWithValue("@idsub", idSubDok);
                insertCommand.Parameters.AddWithValue("@p", priorytet.Wartosc);
                if (insertCommand.ExecuteNonQuery() > 0)
                {
                    rezultat = true;
                }
                return rezultat;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }






        /// <summary>
        /// Saves a new header and all of its line items in one transaction. It returns true only
        /// when a positive identity came back for the header; any failure rolls everything back and
        /// is rethrown.
        /// </summary>
        public static bool DodajKompletacje(Kompletacja kompletacja)
        {
            bool dodanoRekord = false;
            SqlConnection connection = new SqlConnection();
            // Declared outside the try so the catch block can roll it back; it is still null if
            // opening the connection failed, hence the null-conditional call.
            SqlTransaction sqlTran = null;
            try
            {
                int kompletacjaId = 0;
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();
                // The header and its line items share one transaction, so a failure stores neither.
                sqlTran = connection.BeginTransaction();
                // SCOPE_IDENTITY in the same batch returns the ID that this INSERT generated,
                // unaffected by inserts made in other scopes.
                string command =
                    @"INSERT INTO Kompletacja (ID_SubId, Status, Operator, CzasRozpoczecia, CzasZakonczenia, CzasOperacji, Uwagi, Priorytet) 
                                VALUES (@v1, @v2, @v3, @v4, @v5, @v6, @v7, @v8); 
                                SELECT SCOPE_IDENTITY()";
                try
                {
                    using (SqlCommand insertCommand = new SqlCommand(command, connection, sqlTran))
                    {
                        insertCommand.Parameters.AddWithValue("@v1", kompletacja.ID_SubId);
                        insertCommand.Parameters.AddWithValue("@v2", kompletacja.Status.Wartosc);
                        insertCommand.Parameters.AddWithValue("@v3", kompletacja.Operator);

                        // A missing time is sent as DBNull.Value so the column stores NULL.
                        if (kompletacja.CzasRozpoczecia != null)
                        {
                            insertCommand.Parameters.AddWithValue("@v4", kompletacja.CzasRozpoczecia);
                        }
                        else
                        {
                            insertCommand.Parameters.AddWithValue("@v4", DBNull.Value);
                        }

                        if (kompletacja.CzasZakonczenia != null)
                        {
                            insertCommand.Parameters.AddWithValue("@v5", kompletacja.CzasZakonczenia);
                        }
                        else
                        {
                            insertCommand.Parameters.AddWithValue("@v5", DBNull.Value);
                        }
                        // A duration of 0 or less is stored as NULL, which PobierzDaneDlaDgv and
                        // PobierzKompletacje_ByIdDokSub read back as 0.
                        if (kompletacja.CzasOperacji > 0)
                        {
                            insertCommand.Parameters.AddWithValue("@v6", kompletacja.CzasOperacji);
                        }
                        else
                        {
                            insertCommand.Parameters.AddWithValue("@v6", DBNull.Value);
                        }

                        // Null notes are stored as NULL; an empty string is stored as an empty
                        // string.
                        if (kompletacja.Uwagi != null)
                        {
                            insertCommand.Parameters.AddWithValue("@v7", kompletacja.Uwagi);
                        }
                        else
                        {
                            insertCommand.Parameters.AddWithValue("@v7", DBNull.Value);
                        }

                        insertCommand.Parameters.AddWithValue("@v8", kompletacja.Priorytet.Wartosc);


                        // SCOPE_IDENTITY comes back as a numeric value, and Convert.ToInt32 turns
                        // it into the int that the line items reference.
                        kompletacjaId = Convert.ToInt32(insertCommand.ExecuteScalar());
                    }
                }
                catch (Exception ex)
                {
                    // The wrapped exception reaches the outer catch, which rolls the transaction
                    // back before rethrowing.
                    throw new Exception("Wystąpił bład podczas zapisywania danych o nowej kompletacji: " + ex.Message);
                }


                // Line items are written only under a positive header ID. Otherwise the
                // transaction is still committed and the method returns false.
                if (kompletacjaId > 0)
                {
                    try
                    {
                        foreach (var pozycja in kompletacja.Pozycje)
                        {
                            using (SqlCommand insertCommandPoz = new SqlCommand(
                                @"INSERT INTO KompletacjaPozycje (KompletacjaID, IdTwERP, SymbolTwERP, IdPozERP, NrPartii, RodzajZatwierdzenia, Ilosc, Zeskanowano) 
                                VALUES (@v1, @v2, @v3, @v4, @v5, @v6, @v7, @v8)", connection, sqlTran))
                            {
                                // Every line item points at the new header's ID, which satisfies
                                // the foreign key on KompletacjaID within the same transaction.
                                insertCommandPoz.Parameters.AddWithValue("@v1", kompletacjaId);
                                insertCommandPoz.Parameters.AddWithValue("@v2", pozycja.IdTwERP);
                                insertCommandPoz.Parameters.AddWithValue("@v3", pozycja.SymbolTwERP);
                                insertCommandPoz.Parameters.AddWithValue("@v4", pozycja.IdPozERP);
                                insertCommandPoz.Parameters.AddWithValue("@v5", pozycja.NrPartii);
                                // The enum is sent as its underlying integer and stored in the
                                // smallint column.
                                insertCommandPoz.Parameters.AddWithValue("@v6", pozycja.RodzajZatwierdzenia);
                                // Decimal quantities go into FLOAT columns, the reverse of the
                                // conversion made when reading.
                                insertCommandPoz.Parameters.AddWithValue("@v7", pozycja.Ilosc);
                                insertCommandPoz.Parameters.AddWithValue("@v8", pozycja.Zeskanowano);
                                insertCommandPoz.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Wystąpił błąd podczas zapisywania informacji o zeskanowanych pozycjach: " + ex.Message);
                    }


                    dodanoRekord = true;
                }
                // One commit covers the header and every line item.
                sqlTran.Commit();
                return dodanoRekord;
            }
            catch (Exception ex)
            {
                // Undoes the header and any line items already inserted before the exception is
                // rethrown.
                sqlTran?.Rollback();
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Updates an existing header, then replaces its whole set of line items. It returns true
        /// only when a header row with this ID was found.
        /// </summary>
        public static bool AktualizujKompletacje(Kompletacja kompletacja)
        {
            // A record never saved has ID 0 and no row to update.
            if (kompletacja == null || kompletacja?.ID <= 0)
            {
                throw new Exception("Nie można aktualizować kompletacji, której ID=0");
            }

            bool dodanoRekord = false;
            SqlConnection connection = new SqlConnection();
            try
            {
                connection.ConnectionString = SqlConnString.ConnectionString;
                connection.Open();

                // The statement is built from fixed fragments only; every value still goes through
                // a parameter.
                string command =
                    @"UPDATE Kompletacja SET
                                Status = @v1,
                                Operator = @v2";

                // Start time, end time and duration are written only when set, so a null time or a
                // duration of 0 leaves the stored value as it was. Example: CzasZakonczenia null
                // and CzasOperacji 0 give SET Status, Operator, CzasRozpoczecia, Uwagi, Priorytet.
                if (kompletacja.CzasRozpoczecia != null)
                {
                    command += ", CzasRozpoczecia = @v3";
                }
                if (kompletacja.CzasZakonczenia != null)
                {
                    command += ", CzasZakonczenia = @v4";
                }
                if (kompletacja.CzasOperacji > 0)
                {
                    command += ", CzasOperacji = @v5";
                }
                command += @", Uwagi = @v6,
                         Priorytet = @v7
                         WHERE ID = @idk";

                int result = 0;
                try
                {
                    using (SqlCommand insertCommand = new SqlCommand(command,  connection))
                    {
                        // Parameters @v3 to @v5 are added under the same conditions as their
                        // fragments above, so every name in the statement has a value.
                        insertCommand.Parameters.AddWithValue("@idk", kompletacja.ID);
                        insertCommand.Parameters.AddWithValue("@v1", kompletacja.Status.Wartosc);
                        insertCommand.Parameters.AddWithValue("@v2", kompletacja.Operator);

                        if (kompletacja.CzasRozpoczecia != null)
                        {
                            insertCommand.Parameters.AddWithValue("@v3", kompletacja.CzasRozpoczecia);
                        }
                        if (kompletacja.CzasZakonczenia != null)
                        {
                            insertCommand.Parameters.AddWithValue("@v4", kompletacja.CzasZakonczenia);
                        }
                        if (kompletacja.CzasOperacji > 0)
                        {
                            insertCommand.Parameters.AddWithValue("@v5", kompletacja.CzasOperacji);
                        }
                        insertCommand.Parameters.AddWithValue("@v6", kompletacja.Uwagi);
                        insertCommand.Parameters.AddWithValue("@v7", kompletacja.Priorytet.Wartosc);
                        // The count of rows matched by ID; 0 means no such header, in which case
                        // the line items are left untouched and false is returned.
                        result = insertCommand.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Wystąpił błąd podczas aktualizowania kompletacji: " + ex.Message);
                }

                // The header UPDATE has already run outside any transaction, so a rollback below
                // undoes only the line-item changes and the header stays updated.
                if (result > 0)
                {
                    SqlTransaction sqlTran = null;
                    try
                    {
                        sqlTran = connection.BeginTransaction();
                        // All existing line items are deleted and the object's list is written
                        // again, so Pozycje must hold the full set; an empty list leaves the
                        // header with no line items.
                        using (SqlCommand insertCommand = new SqlCommand(@"DELETE FROM KompletacjaPozycje WHERE KompletacjaID=@idk", connection, sqlTran))
                        {
                            insertCommand.Parameters.AddWithValue("@idk", kompletacja.ID);
                            insertCommand.ExecuteNonQuery();
                        }
                        try
                        {
                            foreach (var pozycja in kompletacja.Pozycje)
                            {
                                using (SqlCommand insertCommandPoz = new SqlCommand(
                                    @"INSERT INTO KompletacjaPozycje (KompletacjaID, IdTwERP, SymbolTwERP, IdPozERP, NrPartii, RodzajZatwierdzenia, Ilosc, Zeskanowano) 
                                VALUES (@v1, @v2, @v3, @v4, @v5, @v6, @v7, @v8)", connection, sqlTran))
                                {
                                    insertCommandPoz.Parameters.AddWithValue("@v1", kompletacja.ID);
                                    insertCommandPoz.Parameters.AddWithValue("@v2", pozycja.IdTwERP);
                                    insertCommandPoz.Parameters.AddWithValue("@v3", pozycja.SymbolTwERP);
                                    insertCommandPoz.Parameters.AddWithValue("@v4", pozycja.IdPozERP);
                                    insertCommandPoz.Parameters.AddWithValue("@v5", pozycja.NrPartii);
                                    insertCommandPoz.Parameters.AddWithValue("@v6", pozycja.RodzajZatwierdzenia);
                                    insertCommandPoz.Parameters.AddWithValue("@v7", pozycja.Ilosc);
                                    insertCommandPoz.Parameters.AddWithValue("@v8", pozycja.Zeskanowano);
                                    insertCommandPoz.ExecuteNonQuery();
                                }
                            }
                            sqlTran.Commit();
                        }
                        catch (Exception ex)
                        {
                            // This message is wrapped again by the outer catch, so the caller sees
                            // both prefixes followed by the original message.
                            throw new Exception("Wystąpił błąd podczas aktualizowania informacji o zeskanowanych pozycjach: " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        sqlTran?.Rollback();
                        // Reached after a failed delete, insert or commit, once the rollback has
                        // run.
                        throw new Exception("Wystąpił błąd podczas transakcji aktualizacji informacji o zeskanowanych pozycjach: " + ex.Message);
                    }
                    dodanoRekord = true;
                }
                return dodanoRekord;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Delimits a name as a double-quoted identifier, doubling any embedded quote; for example,
        /// ab"c becomes "ab""c", and null becomes "".
        /// </summary>
        private static string CytujNazwe(string nazwa)
        {
            return "\"" + (nazwa ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Runs on a connection with no catalog: USE moves that connection into the new database,
        /// which then gets Kompletacja with an identity ID starting at 1 and a default of 0 for
        /// Priorytet.
        /// </summary>
        private static string Query_InstalacjiBazy_100(string nazwaBazy)
        {
            return $@"USE {CytujNazwe(nazwaBazy)}
                            SET ANSI_NULLS ON
                            SET QUOTED_IDENTIFIER ON

                            CREATE TABLE [dbo].[Kompletacja](
	                            [ID] [int] IDENTITY(1,1) NOT NULL,
	                            [ID_SubId] [int] NOT NULL,
	                            [Status] [smallint] NOT NULL,
	                            [Operator] [nvarchar](50) NULL,
	                            [CzasRozpoczecia] [datetime] NULL,
	                            [CzasZakonczenia] [datetime] NULL,
	                            [CzasOperacji] [int] NULL,
	                            [Uwagi] [varchar](1000) NULL,
	                            [Priorytet] [smallint] NOT NULL,
                            CONSTRAINT [PK_Kompletacja] PRIMARY KEY CLUSTERED 
                            (
	                            [ID] ASC
                            )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                            ) ON [PRIMARY]
                            ALTER TABLE [dbo].[Kompletacja] ADD  CONSTRAINT [DF_Kompletacja_Priorytet]  DEFAULT ((0)) FOR [Priorytet]
                            ";
        }

        /// <summary>
        /// Creates KompletacjaPozycje, whose KompletacjaID must match an existing Kompletacja ID,
        /// and Parametry with a single Wersja row holding 200. Kompletacja must already exist, and
        /// the script fails if either new table is already there.
        /// </summary>
        private static string Query_Aktualizuj_100_do_200(string nazwaBazy)
        {
            return $@"USE {CytujNazwe(nazwaBazy)}
                            SET ANSI_NULLS ON
                            SET QUOTED_IDENTIFIER ON

                            CREATE TABLE [dbo].[KompletacjaPozycje](
	                            [ID] [int] IDENTITY(1,1) NOT NULL,
								[KompletacjaID] [int],

								FOREIGN KEY ([KompletacjaID]) REFERENCES [dbo].[Kompletacja](ID),
								
                                [IdTwERP] [int],
	                            [SymbolTwERP] varchar(500),
                                [IdPozERP] [int],
                                [NrPartii] varchar(500),
                                [RodzajZatwierdzenia] smallint,
								[Ilosc] [FLOAT] NOT NULL,
	                            [Zeskanowano] [FLOAT] NOT NULL)

                            CREATE TABLE [dbo].[Parametry](
	                            [ID] [int] IDENTITY(1,1) NOT NULL,
	                            [Nazwa] varchar(500),
                                [Wartosc] varchar(MAX))

                            INSERT INTO [dbo].[Parametry] ([Nazwa], [Wartosc]) 
                                VALUES ('Wersja', '200')
                            ";
        }

        /// <summary>
        /// OBJECT_ID looks the table up in the connection's current database, so the answer depends
        /// on InitialCatalog. Only the table's presence is checked, not the version row in
        /// Parametry.
        /// </summary>
        private static string Query_SprawdzCzyBaza_200()
        {
            return @"
                            IF OBJECT_ID('KompletacjaPozycje') IS NOT NULL
                            BEGIN
                               SELECT 1 AS 'res' 
                            END
                            ELSE 
                            BEGIN
                               SELECT 0 AS 'res' 
                            END
                            ";
        }

    }
}

/*
 * Static gateway to one open Subiekt session. UstawHelper stores the Subiekt object and its ADODB
 * connection in static fields, takes the document, product and counterparty managers from it and
 * checks the licence list once; every other method reads those fields, so UstawHelper must run
 * first. Document work (creating RW and PW, deleting, firing the stock effect, setting a custom
 * field) goes through the Subiekt object model. Lookups and the two dictionary inserts send SQL
 * text straight over the connection through read-only client-side static recordsets. Most lookups
 * catch every exception and fall back to -1, 0, "" or an empty list, while
 * IdKontrahentaNaFsZUwaga, PobierzIdRozrachunku and the dictionary loaders let failures reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ADODB;
using Subiekt = InsERT.Subiekt;
using InsERT;

public static class SGTHelper
{
    /// <summary>
    /// Set by UstawHelper and cleared by ZamknijPolaczenia. Methods that read sub directly do so
    /// without a null check, except CzyPoprawnyNIP.
    /// </summary>
    public static Subiekt sub = null;

    /// <summary>
    /// ADODB connection that all raw SQL in this class runs on; each query opens its own Recordset
    /// on it.
    /// </summary>
    static ADODB.Connection subConn = null;

    static string warningiDodawaniaTw;
    static string warningiDodawaniaKh;
    /// <summary>
    /// Taken from sub in UstawHelper and kept even after ZamknijPolaczenia clears sub.
    /// </summary>
    public static KontrahenciManager khManager = null;
    public static SuDokumentyManager dokManager = null;

    public static TowaryManager twManager = null;
    /// <summary>
    /// Result of SprawdzCzyMaPlusa, computed once per UstawHelper call. ZapiszStatusDokDoPolaAdv
    /// writes nothing while it is false.
    /// </summary>
    public static bool CzyMaPlusa = false;

    /// <summary>
    /// sub is assigned before the managers are read from it and before SprawdzCzyMaPlusa runs,
    /// because both go through the field rather than the parameter.
    /// </summary>
    public static void UstawHelper(Subiekt subP, Connection subConnP)
    {
        subConn = subConnP;
        sub = subP;
        khManager = sub.KontrahenciManager;
        dokManager = sub.SuDokumentyManager;
        twManager = sub.TowaryManager;
        CzyMaPlusa = SprawdzCzyMaPlusa();
    }

    /// <summary>
    /// Walks the licence entries, numbered from 1 to LiczbaLicencji inclusive. Returns true on the
    /// first product name that contains "niebieski", "czerwony" or "zielony" in any letter case;
    /// zero licences gives false.
    /// </summary>
    static bool SprawdzCzyMaPlusa()
    {
        int liczbaLicencji = sub.DanePodmiotu.LiczbaLicencji;
        for (int i = 1; i <= liczbaLicencji; i++)
        {
            string produkt = sub.DanePodmiotu[i].Produkt;
            if (produkt.ToLower().Contains("niebieski")) return true;
            if (produkt.ToLower().Contains("czerwony")) return true;
            if (produkt.ToLower().Contains("zielony")) return true;
        }
        return false;
    }

    /// <summary>
    /// Only drops the two references; the manager fields and CzyMaPlusa keep their last values.
    /// </summary>
    public static void ZamknijPolaczenia()
    {
        sub = null;
        subConn= null;
    }


    /// <summary>
    /// Reads headers of documents of the given types, issued within the last NieStarszeNiz days and
    /// stored in one of magIds, oldest first. An empty type list returns an empty list without
    /// querying. On any query or conversion error, the rows read so far are returned.
    /// </summary>
    public static List<SimpleDokInfo> PobierzDokumenty(List<int> TypyDokumentow, int NieStarszeNiz, List<int> magIds)
    {
        List<SimpleDokInfo> ListaDokumentow = new List<SimpleDokInfo>();
        if (TypyDokumentow.Count > 0)
        {
            // Builds the type filter as ORed equalities. For types 2 and 9 the loop yields " AND
            // (d.dok_Typ = 2 OR d.dok_Typ = 9 OR ", Remove drops the last four characters " OR ",
            // and the closing parenthesis follows.
            string SzukanaUwaga = " AND (";
            foreach (int id in TypyDokumentow)
            {
                SzukanaUwaga += "d.dok_Typ = " + id.ToString() + " OR ";
            }
            SzukanaUwaga = SzukanaUwaga.Remove(SzukanaUwaga.Length - 4);
            SzukanaUwaga += ")";

            // Only the date part reaches SQL (yyyy-MM-dd), so the cut-off is midnight of that day.
            // NieStarszeNiz 0 means documents from today on, and 7 means from midnight seven days
            // back.
            DateTime daysAgo = DateTime.Now.AddDays(-NieStarszeNiz);



            Recordset RecordsetSubiekt = new Recordset();
            try
            {
                // Outer joins keep documents that have no counterparty, address, warehouse or
                // category. The warehouse join matches mag_Id against the recipient id, and its
                // fields are read only for type 9 below; the address join takes only rows with
                // adr_TypAdresu 1.
                string SelectDokumenty = @"SELECT d.dok_Id, 
                                    d.dok_DataWyst, 
                                    d.dok_Typ, 
                                    d.dok_MagId, 
                                    d.dok_OdbiorcaId, 
                                    d.dok_NrPelny, 
                                    d.dok_Wystawil, 
                                    d.dok_Podtytul,
                                    d.dok_Uwagi,
                                    dok_NrPelnyOryg, 
                                    d.dok_WartBrutto, 
                                    k.kh_Symbol,
                                    k.kh_EMail, 
                                    a.adr_NIP, 
                                    a.adr_Nazwa, 
                                    d.dok_DoDokNrPelny, 
                                    m.mag_Symbol, 
                                    m.mag_Nazwa, 
                                    kat.kat_Nazwa
                                FROM dok__Dokument d
                                LEFT OUTER JOIN kh__Kontrahent k ON k.kh_Id = d.dok_OdbiorcaId 
                                LEFT OUTER JOIN adr__Ewid a on a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1
                                LEFT OUTER JOIN sl_Magazyn m on m.mag_Id = d.dok_OdbiorcaId 
                                LEFT OUTER JOIN sl_Kategoria kat ON kat.kat_Id = d.dok_KatId ";

                SelectDokumenty += @" WHERE d.dok_DataWyst >= '" + daysAgo.ToString("yyyy-MM-dd") + "'";

                // magIds are ints joined with commas, so 1 and 3 give IN (1,3).
                SelectDokumenty += @" AND d.dok_MagId IN (" + string.Join(",",magIds)+ ")";


                SelectDokumenty += SzukanaUwaga;
                SelectDokumenty += " ORDER BY d.Dok_DataWyst";

                RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;
                RecordsetSubiekt.Open(SelectDokumenty, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);

                while (!RecordsetSubiekt.EOF)
                {
                    // Integer, money and date columns are cast directly, so a NULL in dok_Id,
                    // dok_Typ, dok_DataWyst or dok_WartBrutto throws and ends the read through the
                    // catch below.
                    int typDok = (int)RecordsetSubiekt.Fields["dok_Typ"].Value;
                    SimpleDokInfo SimpleDokInfo = new SimpleDokInfo();
                    SimpleDokInfo.IDSGT = (int)RecordsetSubiekt.Fields["dok_Id"].Value;
                    SimpleDokInfo.Typ = (int)RecordsetSubiekt.Fields["dok_Typ"].Value;
                    SimpleDokInfo.DataWystawienia = (DateTime)RecordsetSubiekt.Fields["dok_DataWyst"].Value;
                    SimpleDokInfo.Numer = RecordsetSubiekt.Fields["dok_NrPelny"].Value?.ToString();
                    SimpleDokInfo.NumerDokPow = RecordsetSubiekt.Fields["dok_DoDokNrPelny"].Value?.ToString();
                    SimpleDokInfo.NumerOryginalny = RecordsetSubiekt.Fields["dok_NrPelnyOryg"].Value?.ToString();
                    SimpleDokInfo.WatroscBrutto = (decimal)RecordsetSubiekt.Fields["dok_WartBrutto"].Value;
                    // Every row starts as "Nieskonwertowany"; nothing in this method reads a
                    // stored status.
                    SimpleDokInfo.Status = "Nieskonwertowany";
                    SimpleDokInfo.Wystawil = RecordsetSubiekt.Fields["dok_Wystawil"].Value?.ToString();
                    SimpleDokInfo.Podtytul = RecordsetSubiekt.Fields["dok_Podtytul"].Value?.ToString();
                    SimpleDokInfo.Uwagi = RecordsetSubiekt.Fields["dok_Uwagi"].Value?.ToString();
                    // A missing category becomes "brak", not the "- brak -" the property starts
                    // with.
                    SimpleDokInfo.Kategoria = RecordsetSubiekt.Fields["kat_Nazwa"].Value != DBNull.Value ? RecordsetSubiekt.Fields["kat_Nazwa"].Value.ToString() : "brak";
                    // For type 9 the recipient id is read as a warehouse. Kh_Symbol and Kh_Nazwa
                    // take the warehouse symbol and name ("---" and "" when the join found none),
                    // MagOdbiorczyId gets the id or -1, and Kh_EMail and Kh_NIP stay null.
                    if (typDok == 9)
                    {
                        SimpleDokInfo.MagOdbiorczyId = RecordsetSubiekt.Fields["dok_OdbiorcaId"].Value != DBNull.Value ? (int)RecordsetSubiekt.Fields["dok_OdbiorcaId"].Value : -1;
                        SimpleDokInfo.Kh_Symbol = RecordsetSubiekt.Fields["mag_Symbol"].Value != DBNull.Value ? RecordsetSubiekt.Fields["mag_Symbol"].Value.ToString() : "---";
                        SimpleDokInfo.Kh_Nazwa = RecordsetSubiekt.Fields["mag_Nazwa"].Value != DBNull.Value ? RecordsetSubiekt.Fields["mag_Nazwa"].Value.ToString() : "";
                    }
                    else
                    {
                        // Other types take the counterparty symbol and e-mail ("---" when missing)
                        // and the NIP and name from the address row ("" when missing).
                        // MagOdbiorczyId stays 0.
                        SimpleDokInfo.Kh_Symbol = RecordsetSubiekt.Fields["kh_Symbol"].Value != DBNull.Value ? RecordsetSubiekt.Fields["kh_Symbol"].Value.ToString() : "---";
                        SimpleDokInfo.Kh_EMail = RecordsetSubiekt.Fields["kh_EMail"].Value != DBNull.Value ? RecordsetSubiekt.Fields["kh_EMail"].Value.ToString() : "---";
                        SimpleDokInfo.Kh_NIP = RecordsetSubiekt.Fields["adr_NIP"].Value != DBNull.Value ? RecordsetSubiekt.Fields["adr_NIP"].Value.ToString() : "";
                        SimpleDokInfo.Kh_Nazwa = RecordsetSubiekt.Fields["adr_Nazwa"].Value != DBNull.Value ? RecordsetSubiekt.Fields["adr_Nazwa"].Value.ToString() : "";
                    }
                    ListaDokumentow.Add(SimpleDokInfo);
                    RecordsetSubiekt.MoveNext();
                }
                RecordsetSubiekt.Close();
            }
            catch (Exception)
            {
                // State 1 means the recordset is open. Closing only then avoids a second error
                // when Open itself failed.
                if (RecordsetSubiekt.State == 1) RecordsetSubiekt.Close();
            }
        }

        return ListaDokumentow;
    }

    /// <summary>
    /// Returns the object dokManager.Wczytaj gives for the id; ZapiszStatusDokDoPolaAdv closes it
    /// after use.
    /// </summary>
    public static SuDokument PobierzDokument(int idDok)
    {
        return dokManager.Wczytaj(idDok);
    } 
    /// <summary>
    /// Creates one RW with a position for each component of kit idKpl, each quantity scaled by
    /// ilosc: a component used 2 per kit with ilosc 3 gets 6. The id is read after Zapisz and
    /// before Zamknij, then returned.
    /// </summary>
    public static int UtworzRW_Skladnikow(int idKpl, decimal ilosc, DateTime data, string uwagi)
    {
        SuDokument dokRw = dokManager.DodajRW();
        SuPozycje pozycjeRW = dokRw.Pozycje;

        TwSkladniki skladnikiKompletu = twManager.WczytajTowar(idKpl).Skladniki;

        for (int i = 0; i < skladnikiKompletu.Liczba; i++)
        {
            // The component collection is indexed from 1, hence i + 1 for i from 0 to Liczba - 1.
            TwSkladnik skladnik = skladnikiKompletu[i + 1];
            SuPozycja pozycja = pozycjeRW.Dodaj(skladnik.TowarId);
            pozycja.IloscJm = skladnik.Ilosc * ilosc;
        }
        dokRw.DataWystawienia = data;
        dokRw.Uwagi = uwagi;
        dokRw.Zapisz();
        int idDodDok = dokRw.Identyfikator;
        dokRw.Zamknij();
        return idDodDok;
    }
    /// <summary>
    /// Creates one PW with a single position for the kit itself, quantity ilosc and net value after
    /// discount wartoscNetto. Returns the id read after saving and before closing.
    /// </summary>
    public static int UtworzPW_Kompletu(int idKpl, decimal ilosc, DateTime data, string uwagi, decimal wartoscNetto)
    {
        SuDokument pw = dokManager.DodajPW();
        SuPozycje pozycjePw = pw.Pozycje;
        SuPozycja pozycja  = pozycjePw.Dodaj(idKpl);
        pozycja.IloscJm = ilosc;
        pozycja.WartoscNettoPoRabacie = wartoscNetto;
        pw.DataWystawienia = data;
        pw.Uwagi = uwagi;
        pw.Zapisz();
        int idDodDok = pw.Identyfikator;
        pw.Zamknij();
        return idDodDok;
    }
    /// <summary>
    /// Net value of the saved document idRW, or 0 when loading or reading fails.
    /// </summary>
    public static decimal WartoscNettoRW(int idRW)
    {
        decimal res = 0;
        try
        {

            SuDokument RW = dokManager.Wczytaj(idRW);
            res = RW.WartoscNetto;
            RW.Zamknij();
        }
        catch (Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Deletes document idDok through the object model. Ids of 0 or less are ignored, and any
    /// exception is caught and dropped.
    /// </summary>
    public static void UsunDokument(int idDok)
    {
        try
        {
            if (idDok > 0)
            {
                SuDokument sudok = dokManager.WczytajDokument(idDok);
                sudok.Usun(false);
                
                sudok.Zamknij();
            }

        }
        catch (Exception ex)
        {
            
        }

    }
    /// <summary>
    /// Calls SkutekMagazynowyWywolaj for a positive id. Unlike UsunDokument, its errors reach the
    /// caller.
    /// </summary>
    public static void ZmienSkutekDokumentu(int idDok)
    {
        if (idDok > 0)
        {
            dokManager.SkutekMagazynowyWywolaj(idDok);
        }
    }
    /// <summary>
    /// Finds documents whose note contains WartoscUwagiNaFs and whose issue date lies within
    /// zakresDni days either side of DataFs; with DataFs on day D and zakresDni 1 the window is D-1
    /// to D+1. Returns the recipient id of the first one whose gross value equals KwotaFs exactly.
    /// An empty note, no document, or no amount match each throw SystemException with a message for
    /// the user.
    /// </summary>
    public static int IdKontrahentaNaFsZUwaga(string WartoscUwagiNaFs,DateTime DataFs,decimal KwotaFs,int zakresDni=1)
    {

        List<int> listaKotrahentowID = new List<int>();
        List<decimal> ListaKwotFS = new List<decimal>();
        int idKohntrahenta = -1;


        Recordset RecordsetSubiekt = new Recordset();
        int ileZnalezionych = 0;
        DateTime od = DataFs.AddDays(-zakresDni);
        DateTime @do = DataFs.AddDays(zakresDni);

        if (WartoscUwagiNaFs != null && WartoscUwagiNaFs != "")
        {

            // Dates are written as yyyy-MM-dd, as in PobierzDokumenty, whatever the culture.
            string SelectDokumenty = "SELECT dok_OdbiorcaId, dok_WartBrutto FROM dok__Dokument WHERE dok_Uwagi like '%" + 
                WartoscUwagiNaFs.Replace("'", "''") + "%' and dok_DataWyst >= '" + od.ToString("yyyy-MM-dd") + "' and dok_DataWyst <= '" + @do.ToString("yyyy-MM-dd")+ "'";

            RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;
            RecordsetSubiekt.Open(SelectDokumenty, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            ileZnalezionych = 0;
            while (!RecordsetSubiekt.EOF)
            {
                // A NULL recipient id or gross value would fail these casts, and nothing here
                // catches it.
                listaKotrahentowID.Add((int)RecordsetSubiekt.Fields["dok_OdbiorcaId"].Value);
                ListaKwotFS.Add((decimal)RecordsetSubiekt.Fields["dok_WartBrutto"].Value);
                ileZnalezionych++;
                RecordsetSubiekt.MoveNext();
            }
            RecordsetSubiekt.Close();
            if (ileZnalezionych > 0)
            {
                // Uses exact decimal equality, so 100.00 matches 100 but 99.99 does not. Among
                // several documents with the same amount, the first in recordset order wins.
                int index = ListaKwotFS.FindIndex(w => w == KwotaFs);
                if (index > -1)
                {
                    return listaKotrahentowID[index];
                }
                else
                {
                    throw new SystemException("Znaleziono dokumenty(" + ileZnalezionych + "), ale na żadnym nie zgadza się wartość płatności.");
                }
            }
            else if (ileZnalezionych == 0)
            {
                throw new SystemException("Nie znaleziono faktury z uwagą \"" + WartoscUwagiNaFs + "\" w przedziale czasowym " + od.ToShortDateString() + "-" + @do.ToShortDateString());
            }
        }
        else
        {
            throw new SystemException("Puste pole \"Wartość z pola Uwagi na FS\"");
        }
        return idKohntrahenta;
    }
    /// <summary>
    /// Returns the id of a document whose original number is numer_oryginalny exactly, or that
    /// number followed by a parenthesised suffix, so "A/1" also matches "A/1(2)". Returns -1 when
    /// nothing matches or the query fails. With several matches, the first row returned is taken;
    /// the query has no ORDER BY.
    /// </summary>
    public static int Dokumenty_ZnajdzWgNrOryg(string numer_oryginalny, string typDok = null)
    {
        int res = -1;
        try
        {
            numer_oryginalny = numer_oryginalny.Replace("'", "''");
            Recordset RecordsetSubiekt = new Recordset();
            string SelectNumerOryg = "SELECT dok_Id FROM dok__Dokument WHERE (dok_NrPelnyOryg = '" + numer_oryginalny + "' or dok_NrPelnyOryg like '" + numer_oryginalny + "(%)')";

            if (typDok != null)
            {
                // typDok is compared as a quoted string literal, with its quotes doubled.
                SelectNumerOryg += " and dok_Typ = '" + typDok.Replace("'", "''") + "'";
            }
            RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;

            RecordsetSubiekt.Open(SelectNumerOryg, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!RecordsetSubiekt.EOF)
            {
                res = (int)RecordsetSubiekt.Fields["dok_Id"].Value;
                break;
            }
            RecordsetSubiekt.Close();
        }
        catch (Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Writes status into the custom field A_KontrolaWydan of document idDok and returns true.
    /// Returns false without touching the document when CzyMaPlusa is false. On failure it closes
    /// the document if it can and rethrows.
    /// </summary>
    public static bool ZapiszStatusDokDoPolaAdv(int idDok, string status)
    {
        if (CzyMaPlusa)
        {
            SuDokument dok = null;
            try
            {
                dok = PobierzDokument(idDok);
                // nazwa pola niestandardowego (A_KontrolaWydan)
                sub.UstawPoleWlasne(dok, "A_KontrolaWydan", status);
                dok.Zamknij();
            }
            catch (Exception ex)
            {

                // A failed close is ignored here, including when PobierzDokument threw and dok is
                // still null, so the exception rethrown is the original one.
                try
                {
                    dok.Zamknij();

                }catch
                {

                }
                throw ex;
            }
            
            return true;
        }
        return false;
    }
    /// <summary>
    /// Loads bank accounts from rows with rb_TypObiektu 0. Errors reach the caller, and a NULL
    /// rb_Podstawowy would fail the bool cast.
    /// </summary>
    public static List<Rachunek> PobierzRachunkiPodmiotu()
    {
        List<Rachunek> lista = new List<Rachunek>();

        Recordset RecordsetSubiekt = new Recordset();
        string Kwerenda = "SELECT rb_Id, rb_Nazwa, rb_IdWaluty, rb_Podstawowy FROM rb__RachBankowy WHERE rb_TypObiektu = 0";

        RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;

        RecordsetSubiekt.Open(Kwerenda, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
        while (!RecordsetSubiekt.EOF)
        {
            lista.Add(new Rachunek((int)RecordsetSubiekt.Fields["rb_Id"].Value,
                RecordsetSubiekt.Fields["rb_Nazwa"].Value.ToString(),
                (bool)RecordsetSubiekt.Fields["rb_Podstawowy"].Value)
                );
            RecordsetSubiekt.MoveNext();
        }
        RecordsetSubiekt.Close();

        return lista;
    }
   
    /// <summary>
    /// Ids of nz__Finanse rows of type 39 with nzf_Splata 0 for this counterparty and exactly this
    /// amount; an empty list when none match.
    /// </summary>
    public static List<int> PobierzIdRozrachunku(int idKontrahenta, decimal kwota)
    {
        List<int> res= new List<int>();
        Recordset RecordsetSubiekt = new Recordset();

        // decimal.ToString follows the current culture, so a comma separator is swapped for a dot
        // to form a SQL number: 123,45 becomes 123.45.
        string SelectRozrachunkiKh = "SELECT nzf_Id FROM nz__Finanse WHERE nzf_IdObiektu = " + idKontrahenta.ToString()
            + " AND nzf_Typ = 39 AND nzf_Splata = 0 AND nzf_Wartosc = " + kwota.ToString().Replace(",", ".");

        RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;
        RecordsetSubiekt.Open(SelectRozrachunkiKh, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
        int idF = -1;
        while (!RecordsetSubiekt.EOF)
        {
            idF = (int)RecordsetSubiekt.Fields["nzf_Id"].Value;
            res.Add(idF);
            RecordsetSubiekt.MoveNext();
        }
        RecordsetSubiekt.Close();
        return  res;
    }

    /// <summary>
    /// Adds a product feature named nazwaCechy, taking its id from the ins_ident counter for
    /// sl_CechaTw and then raising the counter. With a stored value of 57, the feature gets id 57
    /// and the counter becomes 58. Returns false if anything inside the try throws.
    /// </summary>
    public static bool DodajCecheTw(string nazwaCechy)
    {
        // Creates a new product object that is not saved or used further on, and closes it.
        TwTowar tw = sub.TowaryManager.DodajTowar();
        var dsds = tw.Cechy;
        tw.Zamknij();

       Recordset recordset = new Recordset();
        try
        {
            string SelectWartoscSlownika = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(SelectWartoscSlownika, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            // Stays 0 if ins_ident has no sl_CechaTw row.
            int wartoscSlownika = 0;
            while (!recordset.EOF)
            {
                wartoscSlownika = (int)recordset.Fields["ido_wartosc"].Value;
                break;
            }
            string queryTowaryDopisywanie = @"INSERT INTO sl_CechaTW (ctw_Id,ctw_Nazwa) VALUES(?,?);";

            CommandClass command = new CommandClass()
            {
                ActiveConnection = subConn,
                CommandText = queryTowaryDopisywanie,
                CommandType = CommandTypeEnum.adCmdText,
            };

            Parameter param0 = command.CreateParameter("ctw_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, wartoscSlownika);
            command.Parameters.Append(param0);
            Parameter param1 = command.CreateParameter("ctw_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwaCechy);
            command.Parameters.Append(param1);

            object recordsAffected = Type.Missing;
            object parameters = Type.Missing;

            // The insert runs before the counter update. If the update then fails, the feature
            // exists but the counter still holds its id.
            command.Execute(out recordsAffected, ref parameters, (int)ExecuteOptionEnum.adExecuteNoRecords);



            CommandClass command2 = new CommandClass()
            {
                ActiveConnection = subConn,
                CommandText = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_CechaTw';" ,
                CommandType = CommandTypeEnum.adCmdText,
            };
            Parameter param3 = command2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, wartoscSlownika+1);
            recordsAffected = Type.Missing;
            parameters = Type.Missing;
            command2.Parameters.Append(param3);
            command2.Execute(out recordsAffected, ref parameters, (int)ExecuteOptionEnum.adExecuteNoRecords);

            // The recordset stays open through both commands and is closed only here or in the
            // catch.
            recordset.Close();

            return true;
        }
        catch (Exception ex)
        {
            if (recordset != null && recordset.State == 1) recordset.Close();
            return false;
        }
    }

    /// <summary>
    /// Same counter scheme as DodajCecheTw, against sl_GrupaTw and its ins_ident entry: the group
    /// gets the stored value as its id and the counter is raised by one. Returns false on any
    /// exception inside the try.
    /// </summary>
    public static bool DodajGrupeTw(string nazwa)
    {
        // Names over 50 characters are cut to their first 50, matching the size given to the
        // grt_Nazwa parameter below.
        if (nazwa.Count() > 50)
        {
            nazwa = nazwa.Substring(0, 50);
        }

        Recordset recordset = new Recordset();
        try
        {
            string SelectWartoscSlownika = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(SelectWartoscSlownika, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            int wartoscSlownika = 0;
            while (!recordset.EOF)
            {
                wartoscSlownika = (int)recordset.Fields["ido_wartosc"].Value;
                break;
            }
            string queryTowaryDopisywanie = @"INSERT INTO sl_GrupaTW (grt_Id,grt_Nazwa) VALUES(?,?);";

            CommandClass command = new CommandClass()
            {
                ActiveConnection = subConn,
                CommandText = queryTowaryDopisywanie,
                CommandType = CommandTypeEnum.adCmdText,
            };

            Parameter param0 = command.CreateParameter("grt_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, wartoscSlownika);
            command.Parameters.Append(param0);
            Parameter param1 = command.CreateParameter("grt_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwa);
            command.Parameters.Append(param1);

            object recordsAffected = Type.Missing;
            object parameters = Type.Missing;
            
            command.Execute(out recordsAffected, ref parameters, (int)ExecuteOptionEnum.adExecuteNoRecords);

            CommandClass command2 = new CommandClass()
            {
                ActiveConnection = subConn,
                CommandText = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_GrupaTw';",
                CommandType = CommandTypeEnum.adCmdText,
            };
            Parameter param3 = command2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, wartoscSlownika + 1);
             recordsAffected = Type.Missing;
             parameters = Type.Missing;
            command2.Parameters.Append(param3);
            command2.Execute(out recordsAffected, ref parameters, (int)ExecuteOptionEnum.adExecuteNoRecords);


            recordset.Close();

            return true;
        }
        catch (Exception ex)
        {
            if(recordset!=null && recordset.State == 1) recordset.Close();
            return false;
        }
    }

    /// <summary>
    /// Id of the first feature whose name equals nazwa, or -1 when none matches or on error. Quotes
    /// are doubled so the name stays inside the literal.
    /// </summary>
    public static int PobierzIdCechy(string nazwa)
    {
        int res = -1;
        try
        {
            nazwa = nazwa.Replace("'", "''");


            Recordset recordset = new Recordset();
            string select = "SELECT ctw_Id FROM sl_CechaTw WHERE ctw_Nazwa = '" +  nazwa + "'";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = (int)recordset.Fields["ctw_Id"].Value;
                break;
            }
            recordset.Close();

        }catch(Exception ex)
        {

        }
        return res;
    }

    /// <summary>
    /// Looks the product up by exact tw_Nazwa, not by symbol. Returns -1 when none matches or the
    /// query fails.
    /// </summary>
    public static int PobierzIdTowaru(string opisTowaru)
    {
        int res = -1;
        try
        {
            opisTowaru = opisTowaru.Replace("'", "''");


            Recordset recordset = new Recordset();
            string select = "SELECT tw_Id FROM tw__Towar WHERE tw_Nazwa = '" + opisTowaru + "'";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = (int)recordset.Fields["tw_Id"].Value;
                break;
            }
            recordset.Close();

        }catch(Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Group id by exact name, or -1 when none matches or on error.
    /// </summary>
    public static int PobierzGrupaId(string nazwa)
    {
        int res = -1;
        try
        {
            nazwa = nazwa.Replace("'", "''");


            Recordset recordset = new Recordset();
            string select = "SELECT grt_Id FROM sl_GrupaTw WHERE grt_Nazwa = '" + nazwa + "'";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = (int)recordset.Fields["grt_Id"].Value;
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Group name for the id. Returns "" when the row is missing, on error, and for a NULL name,
    /// since DBNull.ToString gives "".
    /// </summary>
    public static string PobierzGrupaNazwa(int id)
    {
        string res = "";
        try
        {
            Recordset recordset = new Recordset();
            string select = "SELECT grt_Nazwa FROM sl_GrupaTw WHERE grt_Id = " + id.ToString();

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = recordset.Fields["grt_Nazwa"].Value?.ToString();
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Lists, oldest first, every position of product idTw on type 16 documents whose status is not
    /// 8, one string per position. A document holding the product twice therefore appears twice.
    /// Each entry is ob_IloscMag, unit, then the full and original numbers, as "&lt;ilosc&gt;
    /// &lt;jm&gt; na: &lt;numer&gt; | &lt;numerOryg&gt;". On error, the entries read so far are
    /// returned.
    /// </summary>
    public static List<string> SprawdzNaJakichZkJestTowar(int idTw)
    {
        List<string> res= new List<string>();
        try
        {


            Recordset recordset = new Recordset();
            string select = @"SELECT poz.ob_Id, 
 poz.ob_Status,
  poz.ob_DokHanId,
   poz.ob_DokMagId,
    poz.ob_TowId,
	 poz.ob_TowRodzaj,
	  poz.ob_Opis,
	   poz.ob_Ilosc,
	    poz.ob_IloscMag,
		 poz.ob_Jm,
		 dok.dok_Id, 
		 dok.dok_NrPelny,
		 dok.dok_NrPelnyOryg,
		 dok.dok_Typ,
		 dok.dok_DataWyst
FROM dok_Pozycja poz INNER JOIN dok__Dokument dok ON poz.ob_DokHanId = dok.dok_Id
WHERE dok.dok_Typ = 16 AND dok.dok_Status != 8 AND poz.ob_TowId = " + idTw.ToString() +
@"
ORDER BY dok.dok_DataWyst";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                string numer = recordset.Fields["dok_NrPelny"].Value?.ToString();
                string numerOryg = recordset.Fields["dok_NrPelnyOryg"].Value?.ToString();
                string ilosc = recordset.Fields["ob_IloscMag"].Value?.ToString();
                string jm = recordset.Fields["ob_Jm"].Value?.ToString();
                res.Add($"{ilosc} {jm} na: {numer} | {numerOryg}");
                recordset.MoveNext();
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }
    /// <summary>
    /// Counterparty symbol for the id; "" when there is no such row or the query fails.
    /// </summary>
    public static string PobierzSymbolKh(int id)
    {
        string res = "";
        try
        {
            Recordset recordset = new Recordset();
            string select = "SELECT kh_Symbol FROM kh__Kontrahent WHERE kh_Id = " + id.ToString();

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = recordset.Fields["kh_Symbol"].Value?.ToString();
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }

    /// <summary>
    /// True for an operator whose name is "szef" in any case, or whose id equals the lowest user id
    /// from PobierzIdSzefa. A null name skips the first test.
    /// </summary>
    public static bool CzySzef()
    {
        if (sub.OperatorNazwa?.ToLower() == "szef")
        {
            return true;
        }
        if (PobierzIdSzefa() == sub.OperatorId)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lowest uz_Id in pd_Uzytkownik, or 0 when the table is empty or the query fails.
    /// </summary>
    public static int PobierzIdSzefa()
    {
        int res = 0;
        try
        {
            Recordset recordset = new Recordset();
            string select = "SELECT uz_Id FROM pd_Uzytkownik ORDER BY uz_Id";

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res =(int) recordset.Fields["uz_Id"].Value;
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }
/// <summary>
/// True only when pd_UzytkUpraw holds a row pairing OperatorId with UprawnienieId; false when there
/// is no such row or on error.
/// </summary>
public static bool CzyOperatorMaUprawenienie(int OperatorId, int UprawnienieId)
    {
        bool res = false; 
        try
        {
            Recordset recordset = new Recordset();
            string select = "SELECT uzup_Id, uzup_UzytkId, uzup_UprawId FROM pd_UzytkUpraw WHERE uzup_UprawId = " + UprawnienieId.ToString() + " AND uzup_UzytkId = " + OperatorId.ToString();

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = true;
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }

    /// <summary>
    /// Warehouse id of the operator. Returns -1 when the user is missing, when the query fails, or
    /// when uz_IdMagazynu is NULL, since casting DBNull to int throws into the catch.
    /// </summary>
    public static int PobierzMagazynOperatora(int OperatorId)
    {
        int res = -1;
        try
        {
            Recordset recordset = new Recordset();
            string select = "SELECT uz_Id, uz_IdMagazynu FROM pd_Uzytkownik WHERE uz_Id = " + OperatorId.ToString();

            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(select, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
            while (!recordset.EOF)
            {
                res = (int) recordset.Fields["uz_IdMagazynu"].Value;
                break;
            }
            recordset.Close();

        }
        catch (Exception ex)
        {

        }
        return res;
    }

    /// <summary>
    /// Compares nip with the company NIP from DanePodmiotu after stripping hyphens from both, so
    /// "12-34" equals "1234"; the literal "demo" is also accepted. Returns false with no Subiekt
    /// object, on a mismatch, or on any exception, such as a null nip.
    /// </summary>
    public static bool CzyPoprawnyNIP(string nip)
    {
        if (sub != null)
        {
            try
            {
                string nipPodmiotu = (sub.DanePodmiotu.NIP).Replace("-", string.Empty);
                nip = nip.Replace("-", string.Empty);

                if (nipPodmiotu.Equals(nip) || nip.Equals("demo")) return true;

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        else return false;

    }

    /// <summary>
    /// Payment forms with fp_Typ 0, each with its term in days; errors reach the caller.
    /// </summary>
    public static List<FormaPlatnosci> PobierzFormyPlatnosci()
    {
        List<FormaPlatnosci> fp = new List<FormaPlatnosci>();

        Recordset RecordsetSubiekt = new Recordset();
        string Kwerenda = "SELECT fp_Id, fp_Nazwa, fp_Termin FROM sl_FormaPlatnosci WHERE fp_Typ = 0";

        RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;

        RecordsetSubiekt.Open(Kwerenda, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);
        while (!RecordsetSubiekt.EOF)
        {
            fp.Add(
                new FormaPlatnosci((int)RecordsetSubiekt.Fields["fp_Id"].Value,
                RecordsetSubiekt.Fields["fp_Nazwa"].Value.ToString(),
                (int)RecordsetSubiekt.Fields["fp_Termin"].Value)
                );
            RecordsetSubiekt.MoveNext();
        }
        RecordsetSubiekt.Close();

        return fp;
    }

    /// <summary>
    /// All document categories, unfiltered and unordered; errors reach the caller.
    /// </summary>
    public static List<KategoriaDokumentu> PobierzKategorieDokumentow()
    {
        List<KategoriaDokumentu> kd = new List<KategoriaDokumentu>();

        Recordset RecordsetSubiekt = new Recordset();
        string Kwerenda = "SELECT kat_Id, kat_Nazwa FROM sl_Kategoria";

        RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;

        RecordsetSubiekt.Open(Kwerenda, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);

        while (!RecordsetSubiekt.EOF)
        {
            kd.Add(
            new KategoriaDokumentu((int)RecordsetSubiekt.Fields["kat_Id"].Value,
            RecordsetSubiekt.Fields["kat_Nazwa"].Value.ToString())
            );
            RecordsetSubiekt.MoveNext();
        }
        RecordsetSubiekt.Close();

        return kd;
    }

    /// <summary>
    /// The symbol, not the name, becomes Magazyn.Nazwa, and the constructor takes the name before
    /// the id.
    /// </summary>
    public static List<Magazyn> PobierzMagazyny()
    {
        List<Magazyn> mags = new List<Magazyn>();

        Recordset RecordsetSubiekt = new Recordset();
        string Kwerenda = "SELECT mag_Id, mag_Symbol FROM sl_Magazyn";

        RecordsetSubiekt.CursorLocation = CursorLocationEnum.adUseClient;

        RecordsetSubiekt.Open(Kwerenda, subConn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockReadOnly, -1);

        while (!RecordsetSubiekt.EOF)
        {
            mags.Add(
            new Magazyn(RecordsetSubiekt.Fields["mag_Symbol"].Value.ToString(),
            (int)RecordsetSubiekt.Fields["mag_Id"].Value)
            );
            RecordsetSubiekt.MoveNext();
        }
        RecordsetSubiekt.Close();

        return mags;
    }
}

/*
 * Starts the picking window for one document. Main enables visual styles and calls Polacz, which
 * checks the trial, opens the ERP connection, hands it to SGTHelper and BazaHelper, and creates or
 * upgrades the program's database. Only then does UtworzOkno find the document by its number among
 * those of the configured types and the warehouses SGTHelper returns, and attach any saved picking
 * state. If a step refuses, no window runs.
 */
using zenrilor.dodatki.gt.Klasy;
using zenrilor.dodatki.gt.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace zenrilor.dodatki.gt
{
    static class Program
    {
        /// <summary>
        /// Opens the picking window for the document whose number is the first argument, such as
        /// "FS 1/2026".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Polacz returns false only when the trial check fails; connection errors throw
            // instead.
            if (!Polacz()) return;
            // With no argument, numer is null, and only a document whose Numer is null can match.
            FormKompletowanie okno = UtworzOkno(args.FirstOrDefault());
            // A null window means the not-found message was already shown.
            if (okno != null) Application.Run(okno);
        }

        /// <summary>
        /// Counts this start and refuses once the trial is over; then connects to the ERP and to the
        /// program's database on the same server, installing or upgrading that database.
        /// </summary>
        internal static bool Polacz()
        {
            // The start is recorded before the check, so a refused start also counts.
            UstawieniaUI.DopiszUruchomienie();
            if (!UstawieniaUI.CzyDemoAktywne())
            {
                MessageBox.Show("Okres próbny programu minął.", "Kompletacja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // One connection is shared: SGTHelper gets it with the Subiekt object built on it, and
            // its SQL form feeds BazaHelper.
            var conn = new ADODB.Connection();
            conn.Open(Settings.Default.PolaczenieERP);
            SGTHelper.UstawHelper(new InsERT.Subiekt(conn, Settings.Default.Operator), conn);
            // The program's database therefore uses the ERP's server and credentials.
            BazaHelper.UstawDaneSQL(new SqlConnectionStringBuilder(conn.SqlConnectionString));
            // The database named in settings is created when missing and upgraded otherwise.
            if (!BazaHelper.CzyIstniejeJuzBaza(Settings.Default.NazwaBazy)) BazaHelper.Instaluj(Settings.Default.NazwaBazy);
            else BazaHelper.AktualizujBaze(Settings.Default.NazwaBazy);
            return true;
        }

        internal static FormKompletowanie UtworzOkno(string numer)
        {
            // The match on Numer is exact and case-sensitive, so "FS 1/2026" does not find "fs
            // 1/2026".
            SimpleDokInfo dok = SGTHelper.PobierzDokumenty(DokumentInfoUI.Wszystkie().Select(d => d.SGTDokTyp).ToList(), UstawieniaUI.Dok_NieStarszeNiz,
                SGTHelper.PobierzMagazyny().Select(m => m.Id).ToList()).FirstOrDefault(d => d.Numer == numer);
            if (dok == null)
            {
                MessageBox.Show("Nie znaleziono dokumentu \"" + numer + "\".", "Kompletacja", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // When no saved state exists, an empty Kompletacja holding only the document id is
            // used, so the form always gets one.
            Kompletacja kompletacja = BazaHelper.PobierzDaneDlaDgv(new List<int> { dok.IDSGT }).FirstOrDefault() ?? new Kompletacja { ID_SubId = dok.IDSGT };
            // Kontrahent and Kh_Nazwa both take the document's Kh_Nazwa.
            return new FormKompletowanie(new PozycjaMainDgv
            {
                DataWystawienia = dok.DataWystawienia, Numer = dok.Numer, NumerDokPow = dok.NumerDokPow, NumerOryginalny = dok.NumerOryginalny,
                Kontrahent = dok.Kh_Nazwa, WartoscBrutto = dok.WatroscBrutto, Kategoria = dok.Kategoria, Podtytul = dok.Podtytul, Uwagi = dok.Uwagi,
                Kh_NIP = dok.Kh_NIP, Kh_Nazwa = dok.Kh_Nazwa, Kh_Symbol = dok.Kh_Symbol, Kh_Email = dok.Kh_EMail, DokSubID = dok.IDSGT,
                DokSubTyp = dok.Typ, WystawcaDok = dok.Wystawil, Kompletacja = kompletacja
            });
        }
    }
}

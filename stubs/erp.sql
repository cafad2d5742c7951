-- ERP database of the stand-in (PostgreSQL): the tables and columns that SGTHelper's SQL names,
-- plus plain tables for what the ERP stand-in (stubs/InsERT) keeps, and a small sample data set.
-- Documents are dated relative to today. Loaded by stubs/services.sh into the database "ERP".
CREATE TABLE sl_Magazyn (mag_Id int PRIMARY KEY, mag_Symbol varchar(3), mag_Nazwa varchar(50));
CREATE TABLE sl_Kategoria (kat_Id int PRIMARY KEY, kat_Nazwa varchar(50));
CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_Symbol varchar(20), kh_EMail varchar(255));
CREATE TABLE adr__Ewid (adr_Id serial PRIMARY KEY, adr_IdObiektu int, adr_TypAdresu int, adr_Nazwa varchar(50),
  adr_NIP varchar(20), adr_Ulica varchar(60), adr_NrDomu varchar(10), adr_NrLokalu varchar(10), adr_Kod varchar(8),
  adr_Miejscowosc varchar(40));
CREATE TABLE kh_Telefon (tel_Id serial PRIMARY KEY, tel_IdKh int, tel_Numer varchar(35));
CREATE TABLE sl_GrupaTw (grt_Id int PRIMARY KEY, grt_Nazwa varchar(50));
CREATE TABLE sl_CechaTw (ctw_Id int PRIMARY KEY, ctw_Nazwa varchar(50));
CREATE TABLE ins_ident (ido_nazwa varchar(50) PRIMARY KEY, ido_wartosc int);
CREATE TABLE tw__Towar (tw_Id int PRIMARY KEY, tw_Rodzaj int, tw_Symbol varchar(20), tw_Nazwa varchar(50),
  tw_Opis varchar(255), tw_Uwagi varchar(255), tw_DostSymbol varchar(20), tw_IdPodstDostawca int, tw_IdGrupa int,
  tw_IdProducenta int, tw_JednMiary varchar(10), tw_CenaZakupu numeric(19,4) DEFAULT 0,
  tw_Pole1 varchar(50), tw_Pole2 varchar(50), tw_Pole3 varchar(50), tw_Pole4 varchar(50),
  tw_Pole5 varchar(50), tw_Pole6 varchar(50), tw_Pole7 varchar(50), tw_Pole8 varchar(50));
CREATE TABLE tw_KodKreskowy (kk_Id serial PRIMARY KEY, kk_IdTowar int, kk_Kod varchar(20), kk_Podstawowy boolean);
CREATE TABLE tw_Skladnik (sk_Id serial PRIMARY KEY, sk_IdKomplet int, sk_IdTowar int, sk_Ilosc numeric(19,4));
CREATE TABLE dok__Dokument (dok_Id int PRIMARY KEY, dok_Typ int, dok_Nr int, dok_NrPelny varchar(30),
  dok_NrPelnyOryg varchar(30), dok_DoDokNrPelny varchar(30), dok_DataWyst timestamp, dok_MagId int,
  dok_OdbiorcaId int, dok_Wystawil varchar(40), dok_Podtytul varchar(50), dok_Uwagi varchar(500),
  dok_WartNetto numeric(19,4) DEFAULT 0, dok_WartBrutto numeric(19,4) DEFAULT 0, dok_KatId int,
  dok_Status int DEFAULT 0, dok_SkutekMagazynowy boolean DEFAULT false);
CREATE TABLE dok_Pozycja (ob_Id int PRIMARY KEY, ob_DokHanId int, ob_DokMagId int, ob_Status int DEFAULT 0,
  ob_TowId int, ob_TowRodzaj int, ob_Opis varchar(255), ob_Ilosc numeric(19,4), ob_IloscMag numeric(19,4),
  ob_Jm varchar(10), ob_WartNetto numeric(19,4) DEFAULT 0);
CREATE TABLE dok_Dostawa (dst_Id serial PRIMARY KEY, dst_PozId int, dst_Kod varchar(40), dst_Opis varchar(100));
CREATE TABLE dok_PoleWlasne (pw_DokId int, pw_Nazwa varchar(50), pw_Wartosc varchar(255), PRIMARY KEY (pw_DokId, pw_Nazwa));
CREATE TABLE pd_Uzytkownik (uz_Id int PRIMARY KEY, uz_Nazwisko varchar(30), uz_Imie varchar(30),
  uz_Identyfikator varchar(20), uz_IdMagazynu int);
CREATE TABLE pd_UzytkUpraw (uzup_Id serial PRIMARY KEY, uzup_UzytkId int, uzup_UprawId int);
CREATE TABLE pd_Podmiot (pd_NIP varchar(20), pd_Nazwa varchar(100));
CREATE TABLE pd_Licencja (lic_Id serial PRIMARY KEY, lic_Produkt varchar(100));
CREATE TABLE sl_FormaPlatnosci (fp_Id int PRIMARY KEY, fp_Nazwa varchar(50), fp_Termin int, fp_Typ int);
CREATE TABLE rb__RachBankowy (rb_Id int PRIMARY KEY, rb_Nazwa varchar(50), rb_IdWaluty varchar(3),
  rb_Podstawowy boolean, rb_TypObiektu int);
CREATE TABLE nz__Finanse (nzf_Id int PRIMARY KEY, nzf_IdObiektu int, nzf_Typ int, nzf_Splata int, nzf_Wartosc numeric(19,4));

INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn główny'), (2, 'SKL', 'Sklep');
INSERT INTO sl_Kategoria VALUES (1, 'Sprzedaż'), (2, 'Zakup');
INSERT INTO kh__Kontrahent VALUES (1, 'ODBIORCA', 'biuro@odbiorca.example'), (2, 'DOSTAWCA', 'zamowienia@dostawca.example'),
  (3, 'PRODUCENT', NULL);
INSERT INTO adr__Ewid (adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_NIP, adr_Ulica, adr_NrDomu, adr_NrLokalu, adr_Kod, adr_Miejscowosc) VALUES
  (1, 1, 'Odbiorca Sp. z o.o.', '525-000-11-22', 'ul. Kwiatowa', '5', '3', '00-001', 'Warszawa'),
  (2, 1, 'Dostawca S.A.', '777-000-33-44', 'ul. Fabryczna', '12', '', '60-101', 'Poznań'),
  (3, 1, 'Producent Narzędzi', '', 'ul. Stalowa', '1', '', '40-001', 'Katowice');
INSERT INTO kh_Telefon (tel_IdKh, tel_Numer) VALUES (1, '22 111 22 33');
INSERT INTO sl_GrupaTw VALUES (1, 'Narzędzia ręczne');
INSERT INTO sl_CechaTw VALUES (1, 'Promocja'), (2, 'Nowość');
INSERT INTO ins_ident VALUES ('sl_CechaTw', 3), ('sl_GrupaTw', 2);
INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_Opis, tw_Uwagi, tw_DostSymbol, tw_IdPodstDostawca, tw_IdGrupa,
  tw_IdProducenta, tw_JednMiary, tw_CenaZakupu, tw_Pole1) VALUES
  (1, 1, 'MLOT', 'Młotek stalowy 500 g', 'Trzonek z włókna szklanego', 'Kruche opakowanie', 'D-MLOT-01', 2, 1, 3, 'szt.', 20.00, 'Regał A1'),
  (2, 1, 'WKR', 'Wkrętak płaski 6 mm', 'Końcówka magnetyczna', NULL, 'D-WKR-06', 2, 1, NULL, 'szt.', 8.50, 'Regał A2'),
  (3, 1, 'KLUCZ', 'Klucz nasadowy 10 mm', NULL, NULL, NULL, NULL, NULL, NULL, 'szt.', 12.00, 'Regał B1'),
  (4, 2, 'TRANSP', 'Transport', NULL, NULL, NULL, NULL, NULL, NULL, 'usł.', 0, NULL),
  (5, 8, 'ZESTAW', 'Zestaw narzędzi', 'Młotek i dwa wkrętaki', NULL, NULL, NULL, 1, NULL, 'kpl.', 0, 'Regał C1');
INSERT INTO tw_KodKreskowy (kk_IdTowar, kk_Kod, kk_Podstawowy) VALUES
  (1, '5901234123457', true), (2, '5901234123464', true), (2, '2000000000015', false),
  (3, '5901234123471', true), (5, '5901234123488', true);
INSERT INTO tw_Skladnik (sk_IdKomplet, sk_IdTowar, sk_Ilosc) VALUES (5, 1, 1), (5, 2, 2);

INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DoDokNrPelny, dok_DataWyst, dok_MagId,
  dok_OdbiorcaId, dok_Wystawil, dok_Podtytul, dok_Uwagi, dok_WartNetto, dok_WartBrutto, dok_KatId, dok_Status) VALUES
  (1, 2, 1, 'FS 1/' || to_char(CURRENT_DATE, 'YYYY'), NULL, NULL, CURRENT_DATE - 1, 1, 1, 'Jan Kowalski', 'Zamówienie mailowe',
    'Pilne - wysyłka kurierem', 140.00, 172.20, 1, 0),
  (2, 9, 1, 'MM 1/' || to_char(CURRENT_DATE, 'YYYY'), NULL, NULL, CURRENT_DATE - 2, 1, 2, 'Jan Kowalski', NULL,
    'Uzupełnienie sklepu', 0, 0, NULL, 0),
  (3, 10, 1, 'PZ 1/' || to_char(CURRENT_DATE, 'YYYY'), 'WZ 77/DOSTAWCA', NULL, CURRENT_DATE - 3, 1, 2, 'Jan Kowalski', NULL,
    NULL, 248.00, 305.04, 2, 0),
  (4, 16, 1, 'ZK 1/' || to_char(CURRENT_DATE, 'YYYY'), 'ZAM/1', NULL, CURRENT_DATE - 5, 1, 1, 'Jan Kowalski', NULL,
    NULL, 60.00, 73.80, 1, 0),
  (5, 16, 2, 'ZK 2/' || to_char(CURRENT_DATE, 'YYYY'), 'ZAM/2', NULL, CURRENT_DATE - 4, 1, 1, 'Jan Kowalski', NULL,
    NULL, 44.00, 54.12, 1, 0);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_DokMagId, ob_TowId, ob_TowRodzaj, ob_Opis, ob_Ilosc, ob_IloscMag, ob_Jm, ob_WartNetto) VALUES
  (1, 1, 1, 1, 1, 'Na prezent', 2, 2, 'szt.', 60.00),
  (2, 1, 1, 2, 1, NULL, 3, 3, 'szt.', 45.00),
  (3, 1, 1, 5, 8, NULL, 1, 1, 'kpl.', 20.00),
  (4, 1, 1, 4, 2, 'Kurier', 1, 1, 'usł.', 15.00),
  (5, 2, 1, 3, 1, NULL, 5, 5, 'szt.', 0),
  (6, 3, 1, 1, 1, NULL, 10, 10, 'szt.', 200.00),
  (7, 3, 1, 3, 1, NULL, 4, 4, 'szt.', 48.00),
  (8, 4, 1, 1, 1, NULL, 3, 3, 'szt.', 60.00),
  (9, 5, 1, 1, 1, NULL, 1, 1, 'szt.', 20.00),
  (10, 5, 1, 3, 1, NULL, 2, 2, 'szt.', 24.00);
INSERT INTO dok_Dostawa (dst_PozId, dst_Kod, dst_Opis) VALUES
  (1, 'D-001', 'PZ 1'), (2, 'D-002', 'PZ 1'), (5, 'D-003', 'PZ 1'), (6, 'D-004', 'dostawa 04'), (7, 'D-005', 'dostawa 05');

INSERT INTO pd_Uzytkownik VALUES (1, 'Szef', '', 'Szef', NULL), (2, 'Nowak', 'Jan', 'Magazynier', 1);
INSERT INTO pd_UzytkUpraw (uzup_UzytkId, uzup_UprawId) VALUES (2, 100);
INSERT INTO pd_Podmiot VALUES ('123-456-78-90', 'Hurtownia Narzędzi Demo');
INSERT INTO pd_Licencja (lic_Produkt) VALUES ('Licencja podstawowa');
INSERT INTO sl_FormaPlatnosci VALUES (1, 'gotówka', 0, 0), (2, 'przelew', 14, 0), (3, 'karta', 0, 1);
INSERT INTO rb__RachBankowy VALUES (1, 'Rachunek główny', 'PLN', true, 0), (2, 'Rachunek walutowy', 'EUR', false, 0),
  (3, 'Rachunek odbiorcy', 'PLN', true, 1);
INSERT INTO nz__Finanse VALUES (1, 1, 39, 0, 172.20), (2, 1, 39, 1, 172.20);

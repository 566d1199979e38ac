-- Stand-in for the ERP database that the InsERT COM API stand-in (stubs/InsERT) opens: only the
-- tables and columns that the server's adapters (SubiektNv, SubiektNv2) and the stand-in read.
-- uz_Haslo holds the operator's password that the stand-in's Zaloguj checks.
CREATE TABLE pd_Uzytkownik (uz_Id int PRIMARY KEY, uz_Nazwisko nvarchar(50), uz_Imie nvarchar(50), uz_IdMagazynu int, uz_Status int DEFAULT 1, uz_Haslo nvarchar(50) DEFAULT '');
CREATE TABLE adr__Ewid (adr_IdObiektu int, adr_TypAdresu int, adr_NazwaPelna nvarchar(100));
CREATE TABLE sl_Magazyn (mag_Id int PRIMARY KEY, mag_Symbol nvarchar(20), mag_Nazwa nvarchar(50), mag_Glowny bit DEFAULT 0);
CREATE TABLE sl_GrupaTw (grt_Id int PRIMARY KEY, grt_Nazwa nvarchar(50));
CREATE TABLE sl_StawkaVAT (vat_Id int PRIMARY KEY, vat_Symbol nvarchar(10));
CREATE TABLE tw_Parametr (twp_NazwaCeny1 nvarchar(20) DEFAULT '', twp_NazwaCeny2 nvarchar(20) DEFAULT '', twp_NazwaCeny3 nvarchar(20) DEFAULT '', twp_NazwaCeny4 nvarchar(20) DEFAULT '', twp_NazwaCeny5 nvarchar(20) DEFAULT '', twp_NazwaCeny6 nvarchar(20) DEFAULT '', twp_NazwaCeny7 nvarchar(20) DEFAULT '', twp_NazwaCeny8 nvarchar(20) DEFAULT '', twp_NazwaCeny9 nvarchar(20) DEFAULT '', twp_NazwaCeny10 nvarchar(20) DEFAULT '');
CREATE TABLE tw__Towar (tw_Id int PRIMARY KEY, tw_Symbol nvarchar(20), tw_Nazwa nvarchar(50), tw_Opis nvarchar(255) DEFAULT '', tw_PKWiU nvarchar(20) DEFAULT '', tw_PodstKodKresk nvarchar(20) DEFAULT '', tw_JednMiary nvarchar(10) DEFAULT 'szt.', tw_IdGrupa int, tw_IdVatSp int, tw_IdPodstDostawca int, tw_DostSymbol nvarchar(20) DEFAULT '', tw_Uwagi nvarchar(255) DEFAULT '', tw_Zablokowany bit DEFAULT 0, tw_Aktywny bit DEFAULT 1, tw_CenaKartotekowa money DEFAULT 0,
  tw_Pole1 nvarchar(50) DEFAULT '', tw_Pole2 nvarchar(50) DEFAULT '', tw_Pole3 nvarchar(50) DEFAULT '', tw_Pole4 nvarchar(50) DEFAULT '', tw_Pole5 nvarchar(50) DEFAULT '', tw_Pole6 nvarchar(50) DEFAULT '', tw_Pole7 nvarchar(50) DEFAULT '', tw_Pole8 nvarchar(50) DEFAULT '');
CREATE TABLE tw_Cena (tc_IdTowar int PRIMARY KEY, tc_CenaNetto0 money DEFAULT 0, tc_CenaNetto1 money DEFAULT 0, tc_CenaNetto2 money DEFAULT 0, tc_CenaNetto3 money DEFAULT 0, tc_CenaNetto4 money DEFAULT 0, tc_CenaNetto5 money DEFAULT 0, tc_CenaNetto6 money DEFAULT 0, tc_CenaNetto7 money DEFAULT 0, tc_CenaNetto8 money DEFAULT 0, tc_CenaNetto9 money DEFAULT 0,
  tc_CenaBrutto1 money DEFAULT 0, tc_CenaBrutto2 money DEFAULT 0, tc_CenaBrutto3 money DEFAULT 0, tc_CenaBrutto4 money DEFAULT 0, tc_CenaBrutto5 money DEFAULT 0, tc_CenaBrutto6 money DEFAULT 0, tc_CenaBrutto7 money DEFAULT 0, tc_CenaBrutto8 money DEFAULT 0, tc_CenaBrutto9 money DEFAULT 0);
CREATE TABLE tw_Stan (st_TowId int, st_MagId int, st_Stan money DEFAULT 0, st_StanRez money DEFAULT 0, PRIMARY KEY (st_TowId, st_MagId));
CREATE TABLE tw_KodKreskowy (kk_Id integer PRIMARY KEY, kk_IdTowar int, kk_Kod nvarchar(20));
CREATE TABLE tw_JednMiary (jm_IdTowar int, jm_IdJednMiary nvarchar(10), jm_Przelicznik money);
CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_Symbol nvarchar(20), kh_Nazwa nvarchar(100), kh_Nip nvarchar(20) DEFAULT '', kh_PoziomCen int DEFAULT 0);
CREATE TABLE dok__Dokument (dok_Id integer PRIMARY KEY, dok_Typ int, dok_Nr int, dok_NrPelny nvarchar(30), dok_NrPelnyOryg nvarchar(30) DEFAULT '', dok_MagId int, dok_OdbiorcaId int, dok_PlatnikId int, dok_PoziomCenyId int, dok_CenyNettoBrutto bit DEFAULT 0, dok_DataWyst datetime, dok_Uwagi nvarchar(500) DEFAULT '', dok_Atrybut nvarchar(50) DEFAULT '');
CREATE TABLE dok_Pozycja (ob_Id integer PRIMARY KEY, ob_DokHanId int, ob_Lp int, ob_TowId int, ob_Ilosc money, ob_Jm nvarchar(10), ob_CenaNetto money DEFAULT 0, ob_CenaBrutto money DEFAULT 0, ob_Opis nvarchar(255) DEFAULT '', ob_NumerSeryjny nvarchar(40) DEFAULT '');
CREATE TABLE dok_MagRuch (mr_Id integer PRIMARY KEY, mr_PozId int, mr_MagId int, mr_Ilosc money, mr_Pozostalo money);

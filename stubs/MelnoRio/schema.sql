-- Stand-in for the company database of the ERP that the MelnoRio stand-in (stubs/MelnoRio)
-- opens: the tables the server's Optima adapter and OptimaXmlImport read (their CDN. schema
-- prefix is dropped by the ADODB stand-in). Operatorzy holds the operators the Login checks;
-- TraNag/TraElem the documents (headers and positions) the Optima adapter writes.
CREATE TABLE Operatorzy (Ope_Kod nvarchar(20) PRIMARY KEY, Ope_Haslo nvarchar(50) DEFAULT '');
CREATE TABLE Kontrahenci (Knt_KntId int PRIMARY KEY, Knt_Kod nvarchar(20), Knt_Nazwa1 nvarchar(50), Knt_Nip nvarchar(20) DEFAULT '');
CREATE TABLE Towary (Twr_TwrId integer PRIMARY KEY, Twr_Kod nvarchar(40), Twr_Nazwa nvarchar(50), Twr_EAN nvarchar(40) DEFAULT '', Twr_Opis nvarchar(255) DEFAULT '', Twr_JM nvarchar(10) DEFAULT 'szt', Twr_Grupa nvarchar(50) DEFAULT '');
CREATE TABLE Magazyny (Mag_MagId int PRIMARY KEY, Mag_Symbol nvarchar(20), Mag_Nazwa nvarchar(50));
CREATE TABLE TwrZasoby (TwZ_TwrId int, TwZ_MagId int, TwZ_Ilosc decimal DEFAULT 0);
CREATE TABLE TwrCeny (TwC_TwrId int, TwC_TwCNumer int, TwC_Wartosc decimal DEFAULT 0);
CREATE TABLE TraNag (TrN_TrNID integer PRIMARY KEY, TrN_TypDokumentu int, TrN_NumerPelny nvarchar(30), TrN_PodID int DEFAULT 0, TrN_MagZrdId int DEFAULT 0, TrN_DataDok datetime);
CREATE TABLE TraElem (TrE_TrEID integer PRIMARY KEY, TrE_TrNId int, TrE_TwrId int, TrE_Ilosc decimal, TrE_Cena decimal DEFAULT 0);

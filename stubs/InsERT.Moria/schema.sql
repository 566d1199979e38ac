-- Stand-in for the ERP database that the InsERT.Moria/InsERT.Mox stand-in (stubs/InsERT.Moria)
-- opens: only the tables and columns that Nexo, NexoGM and nexoDoc read, and the ones the
-- stand-in writes a goods receipt (PZ) into. Uzytkownicy.Haslo holds the operator's password.
CREATE TABLE Uzytkownicy (Id int PRIMARY KEY, Nazwa nvarchar(50), Login nvarchar(50), Haslo nvarchar(50) DEFAULT '', Ukryty bit DEFAULT 0, Osoba_Id int);
CREATE TABLE Magazyny (Id int PRIMARY KEY, Symbol nvarchar(20), Nazwa nvarchar(50));
CREATE TABLE Podmioty (Id int PRIMARY KEY, NazwaSkrocona nvarchar(50), NIP nvarchar(20) DEFAULT '');
CREATE TABLE Grupy (Id int PRIMARY KEY, Nazwa nvarchar(50));
CREATE TABLE PoziomyCen (Id int PRIMARY KEY, Nazwa nvarchar(50));
CREATE TABLE Cenniki (Id int PRIMARY KEY, PoziomCen_Id int);
CREATE TABLE Asortymenty (Id int PRIMARY KEY, Symbol nvarchar(40), Nazwa nvarchar(100), CenaEwidencyjna decimal DEFAULT 0, Grupa_Id int, Opis nvarchar(255) DEFAULT '', PKWiU nvarchar(20) DEFAULT '', Uwagi nvarchar(255) DEFAULT '', PelnaCharakterystyka nvarchar(255) DEFAULT '');
CREATE TABLE JednostkiMiar (Id int PRIMARY KEY, Symbol nvarchar(10));
CREATE TABLE JednostkiMiarAsortymentow (Id int PRIMARY KEY, Asortyment_Id int, AsortymentPodstawowej_Id int, JednostkaMiary_Id int);
CREATE TABLE PrzelicznikiJednostekMiarAsortymentu (Id int PRIMARY KEY, JednostkaPodrzedna_Id int, JednostkaNadrzedna_Id int, LiczbaJednostkiNadrzednej decimal);
CREATE TABLE KodyKreskowe (Id int PRIMARY KEY, Kod nvarchar(40), JednostkaMiaryAsortymentu_Id int);
CREATE TABLE PozycjeCennika (Id int PRIMARY KEY, Cennik_Id int, Asortyment_Id int, CenaNetto decimal DEFAULT 0, CenaBrutto decimal DEFAULT 0);
CREATE TABLE StanyMagazynowe (Asortyment_Id int, Magazyn_Id int, IloscDostepna decimal DEFAULT 0, IloscZarezerwowanaIlosciowo decimal DEFAULT 0, IloscZarezerwowanaDostawowo decimal DEFAULT 0, PRIMARY KEY (Asortyment_Id, Magazyn_Id));
CREATE TABLE Dokumenty (Id integer PRIMARY KEY, Symbol nvarchar(10), NumerWewnetrzny int, Magazyn_Id int, Podmiot_Id int, DataWprowadzenia datetime);
CREATE TABLE PozycjeDokumentu (Id integer PRIMARY KEY, Dokument_Id int, Asortyment_Id int, Ilosc decimal, Jednostka nvarchar(10), CenaNettoPrzedRabatem decimal);

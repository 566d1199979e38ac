-- Server database terminal_pc.sdf as first installed (schema version 16). At the first start
-- Convert_bazy upgrades it step by step to the newest version. Built into the output by
-- ServerWiFi.csproj with sqlite3 (the store of the System.Data.SqlServerCe stand-in).
CREATE TABLE ustawienia (nazwa nvarchar(50), wartosc nvarchar(70));
INSERT INTO ustawienia (nazwa, wartosc) VALUES ('verDB', '16');
CREATE TABLE bazy (id integer PRIMARY KEY AUTOINCREMENT, nazwa nvarchar(50), data datetime DEFAULT (datetime('now','localtime')), status bit DEFAULT 0, id_bazy_api int, rodzaj int, wyslana bit DEFAULT 0, typ nvarchar(10), id_kontrah int);
CREATE TABLE produkty (pid integer PRIMARY KEY AUTOINCREMENT, id int, ean nvarchar(50), nazwa nvarchar(150), ilosc numeric(18,3), cena numeric(18,2), pole1 nvarchar(50), pole2 nvarchar(50), pole3 nvarchar(50));
CREATE TABLE dokumenty (pid integer PRIMARY KEY AUTOINCREMENT, nazwa nvarchar(50), nr_paczki int, nazwa_terminal nvarchar(50), data datetime, id_bazy int, id_bazy_api int, kompletacja bit, typ nvarchar(10), id_kontrah int, id_mag int);
CREATE TABLE poz_dok (pid integer PRIMARY KEY AUTOINCREMENT, id int, ean nvarchar(50), ilosc numeric(18,3), cena numeric(18,2), pole1 nvarchar(50), pole2 nvarchar(50), pole3 nvarchar(50), nazwa nvarchar(50), ilosc_gm numeric(18,3), jm nvarchar(20));
CREATE INDEX wg_id_ean ON poz_dok (id, ean);
CREATE TABLE wielo_kody (ean nvarchar(50), ean_dod nvarchar(50), pid integer PRIMARY KEY AUTOINCREMENT, jm nvarchar(20), id int NOT NULL);
CREATE INDEX wg_ean_dod ON wielo_kody (ean_dod, id);
CREATE TABLE konfig (opcja nvarchar(100) UNIQUE, wartosc nvarchar(100), pid integer PRIMARY KEY AUTOINCREMENT, typ nvarchar(10));
INSERT INTO konfig (opcja, wartosc, typ) VALUES ('pole1', '', 'fromServer');
INSERT INTO konfig (opcja, wartosc, typ) VALUES ('pole2', '', 'fromServer');
INSERT INTO konfig (opcja, wartosc, typ) VALUES ('pole3', '', 'fromServer');
CREATE TABLE konfig_bazy (nr_bazy int NOT NULL UNIQUE, zrodlo int NOT NULL DEFAULT 1, stany_ujemne bit DEFAULT 0, stany_zerowe bit DEFAULT 0, stany_dodatnie bit DEFAULT 1, cena int, cena_netto bit DEFAULT 0, baza_gm nvarchar(60), pole1 int, pole2 int, pole3 int, odswiezanie bit DEFAULT 1, p1 nvarchar(50), p2 nvarchar(50), p3 nvarchar(50), zablokowane bit DEFAULT 1);
CREATE TABLE konfig_grupy (nr_bazy int NOT NULL, grupy int NOT NULL);
CREATE TABLE konfig_magazyny (nr_bazy int NOT NULL, magazyny int NOT NULL);
CREATE TABLE kontrahenci (nazwa nvarchar(50), nip nvarchar(50), pid integer PRIMARY KEY AUTOINCREMENT, id int);
CREATE TABLE typy (typ nvarchar(10) NOT NULL, nazwa nvarchar(100), pid integer PRIMARY KEY AUTOINCREMENT, id int);
CREATE TABLE jm (ean nvarchar(50), nazwa nvarchar(10), pid integer PRIMARY KEY AUTOINCREMENT, mnoznik numeric(18,3));
CREATE TABLE magazyny (nazwa nvarchar(100), pid integer PRIMARY KEY AUTOINCREMENT, id int);
CREATE TABLE mag_dok (typ nchar(10), pid integer PRIMARY KEY AUTOINCREMENT, id_mag int);

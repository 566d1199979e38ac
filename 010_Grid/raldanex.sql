-- Schema of the handheld's database in its first version. The build makes raldanex.start from
-- this script; DB.OpenDB renames it to raldanex.db on first run and its upgrade steps (Conver)
-- bring it to the newest version.
CREATE TABLE dokumenty (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [nazwa] varchar(50) NOT NULL,
  [typ] varchar(10),
  [id_kontrahe] int,
  [rodzaj] int NOT NULL,
  [data] datetime,
  [id_server] int NOT NULL,
  [status] bit NOT NULL
);
CREATE TABLE pozycje (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [nazwa] varchar(100),
  [ean] varchar(50),
  [ilosc_skan] numeric(18,3),
  [ilosc_gm] numeric(18,3),
  [id] int NOT NULL,
  [pole1] varchar(50),
  [pole2] varchar(50),
  [pole3] varchar(50),
  [cena] numeric(18,2),
  [status] int NOT NULL DEFAULT 0
);
CREATE TABLE towary (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [nazwa] varchar(100),
  [ean] varchar(50),
  [ilosc_skan] numeric(18,3),
  [ilosc_gm] numeric(18,3),
  [id] int NOT NULL,
  [pole1] varchar(50),
  [pole2] varchar(50),
  [pole3] varchar(50),
  [cena] numeric(18,2),
  [status] int NOT NULL DEFAULT 0
);
CREATE INDEX [IX_ean_towary] ON [towary] ([ean]);
CREATE TABLE konfig (
  [opcja] varchar(100),
  [wartosc] varchar(100),
  [typ] varchar(10),
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL
);
CREATE TABLE kontrahenci (
  [nazwa] varchar(50),
  [nip] varchar(50),
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL
);
CREATE TABLE wielokody (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [ean] varchar(50) NOT NULL,
  [ean_dod] varchar(50)
);
CREATE TABLE typy (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [typ] varchar(10) NOT NULL,
  [nazwa] varchar(100),
  [id] int
);
CREATE TABLE tmp_bazy (
  [pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,
  [nazwa] varchar(100),
  [ile_poz] int,
  [data] datetime,
  [rodzaj] int,
  [typ] varchar(10),
  [pobrany] bit,
  [id_server] int NOT NULL
);
INSERT INTO konfig (opcja, wartosc, typ) VALUES ('randomSN', '', '');
INSERT INTO konfig (opcja, wartosc, typ) VALUES ('extraBaza', 'False', '');

-- The database solveliaDB of the site: its tables, the stored procedures that the public pages run,
-- and one administrator (yonetici), who signs in as admin with the password admin; yoneticiSifre keeps the
-- hash of a password that the sign-in page makes (README).
CREATE TABLE yonetici (yoneticiAd nvarchar(50) NOT NULL PRIMARY KEY, yoneticiSifre nvarchar(50) NOT NULL)
GO
CREATE TABLE indexGaleri (anasayfaResimID int IDENTITY(1,1) PRIMARY KEY, indexResim nvarchar(250))
GO
CREATE TABLE merdivenler (merdivenID int IDENTITY(1,1) PRIMARY KEY, merdivenResim nvarchar(250), kategori int, kod nvarchar(50))
GO
CREATE TABLE korkuluklar (korkulukID int IDENTITY(1,1) PRIMARY KEY, korkulukResim nvarchar(250))
GO
CREATE TABLE referanslar (referansID int IDENTITY(1,1) PRIMARY KEY, referansResim nvarchar(250), referansisim nvarchar(100))
GO
CREATE PROCEDURE indexResimCekme AS SELECT * FROM indexGaleri
GO
CREATE PROCEDURE procKorkuluk AS SELECT * FROM korkuluklar
GO
CREATE PROCEDURE ReferansCekme AS SELECT * FROM referanslar
GO
INSERT INTO yonetici (yoneticiAd, yoneticiSifre) VALUES ('admin', 'vqwDgZVvCI4/18P8P7rJBDV9y/ZP0H1aLUmt9sv2ROs=')
GO

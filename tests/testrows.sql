-- Rows that the tests find on the public pages; the test command runs this after the schema.
INSERT INTO indexGaleri (indexResim) VALUES ('/anasayfaResim/galeri-test.jpg')
GO
INSERT INTO merdivenler (merdivenResim, kategori, kod) VALUES ('/merdivenler/bir.jpg', 1, 'KOD-BIR')
GO
INSERT INTO merdivenler (merdivenResim, kategori, kod) VALUES ('/merdivenler/iki.jpg', 2, 'KOD-IKI')
GO
INSERT INTO merdivenler (merdivenResim, kategori, kod) VALUES ('/merdivenler/dort.jpg', 4, 'KOD-DORT')
GO
INSERT INTO korkuluklar (korkulukResim) VALUES ('/korkuluklar/korkuluk-test.jpg')
GO
INSERT INTO referanslar (referansResim, referansisim) VALUES ('/anasayfaResim/referans-test.jpg', 'Test Referans')
GO
INSERT INTO yonetici (yoneticiAd, yoneticiSifre) VALUES ('duz', 'duz')
GO

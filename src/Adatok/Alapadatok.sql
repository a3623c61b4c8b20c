-- Az új adatbázis alapadatai: soronként egy utasítás.
INSERT INTO [VERZIO] ([Ev],[Verzio],[UtolsoLekezeltUzenetSzama]) VALUES (2022, 8, 0);
INSERT INTO [VALLAL] ([VAzon],[VNEV],[MODDATE]) VALUES (N'0000', N'Példa Kft.', '2022-01-01 00:00:00.000');

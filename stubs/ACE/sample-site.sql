-- Stand-in for the access engine's database: a small sample site (clients, one MAC with two AMCs,
-- their readers and doors, device types, authorizations and free visitor cards).
INSERT OR REPLACE INTO Clients (ClientId, Name, Description, ExternalId, Type, ColorValue) VALUES
    ('C000000000000001', 'Common', 'Common client', 'EXT-1', 0, 16777215),
    ('C000000000000002', 'Reception', 'Visitors at the reception', 'EXT-2', 1, 255);
INSERT OR REPLACE INTO DeviceTypes (Type, Family) VALUES
    ('MAC', 'MAC'), ('AMC_4R4', 'AMC'), ('AMC_4W', 'AMC'), ('READER_RS485', 'READER'), ('DOOR', 'DOOR');
INSERT OR REPLACE INTO Devices (Id, Displaytext, Domain, Type, ParentDevice) VALUES
    ('D000000000000001', 'MAC main building', 1, 'MAC', NULL),
    ('D000000000000011', 'AMC entrance', 1, 'AMC_4R4', 'D000000000000001'),
    ('D000000000000012', 'AMC car park', 1, 'AMC_4W', 'D000000000000001'),
    ('D000000000000111', 'Reader entrance in', 1, 'READER_RS485', 'D000000000000011'),
    ('D000000000000112', 'Reader entrance out', 1, 'READER_RS485', 'D000000000000011'),
    ('D000000000000121', 'Reader car park', 1, 'READER_RS485', 'D000000000000012'),
    ('D000000000000211', 'Door entrance', 1, 'DOOR', 'D000000000000011'),
    ('D000000000000221', 'Door car park', 1, 'DOOR', 'D000000000000012');
INSERT OR REPLACE INTO Authorizations (AuthId, ShortName, Name) VALUES
    ('A000000000000001', 'Entrance', 'Main entrance'),
    ('A000000000000002', 'Car park', 'Car park gate'),
    ('A000000000000003', 'Canteen', 'Canteen at noon');
INSERT OR REPLACE INTO Cards (CardId, PersId, CardNo, CodeData, Status) VALUES
    ('K000000000000001', NULL, '1001', '00001001', 0),
    ('K000000000000002', NULL, '1002', '00001002', 0),
    ('K000000000000003', NULL, '1003', '00001003', 0);

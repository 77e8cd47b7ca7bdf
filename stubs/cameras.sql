-- The camera catalogue, loaded by the build into cameras.mdb (an SQLite file standing in for the
-- Jet database). Brand IDs run 1..n in list order: frmCamera turns a list position into a brand ID
-- by adding one. The models and their snapshot URLs are made up.
CREATE TABLE tblBrand (ID INTEGER PRIMARY KEY, BrandName TEXT);
CREATE TABLE tblCameras (ID INTEGER PRIMARY KEY, IDBrand INTEGER, ModelName TEXT, CameraURL TEXT);

INSERT INTO tblBrand VALUES (1, 'Acme Vision');
INSERT INTO tblBrand VALUES (2, 'Borealis');
INSERT INTO tblBrand VALUES (3, 'Cirrus Cam');

INSERT INTO tblCameras VALUES (1, 1, 'AV-100', '/snapshot.jpg');
INSERT INTO tblCameras VALUES (2, 1, 'AV-200 Dome', '/cgi-bin/snapshot.cgi');
INSERT INTO tblCameras VALUES (3, 2, 'BX-10', '/image/jpeg.cgi');
INSERT INTO tblCameras VALUES (4, 2, 'BX-20 PTZ', '/img/snapshot.cgi?size=2');
INSERT INTO tblCameras VALUES (5, 2, 'BX-30 Outdoor', '/still.jpg');
INSERT INTO tblCameras VALUES (6, 3, 'CC-1', '/jpg/image.jpg');
INSERT INTO tblCameras VALUES (7, 3, 'CC-2 Mini', '/Streaming/channels/1/picture');

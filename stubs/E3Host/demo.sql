-- The demo's configuration database: the cross-sections the host knows (Flags 3 marks AWG).
-- Made into demo.db with: sqlite3 stubs/E3Host/demo.db < stubs/E3Host/demo.sql
DROP TABLE IF EXISTS CrossSections;
CREATE TABLE CrossSections (Description TEXT, Flags INTEGER, CrossSection REAL);
INSERT INTO CrossSections VALUES ('0.75 mm²', 0, 0.75);
INSERT INTO CrossSections VALUES ('1.5 mm²', 0, 1.5);
INSERT INTO CrossSections VALUES ('2.5 mm²', 0, 2.5);
INSERT INTO CrossSections VALUES ('AWG14', 3, 2.5);

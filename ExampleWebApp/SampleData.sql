-- Sample rows for the example: two sites sharing a system, a restricted user, a public user and
-- the super administrator on each site.
INSERT INTO Sites VALUES (1, 'Plant'), (2, 'Office');
INSERT INTO Systems VALUES
    (10, 'Boiler', '/jobs/Boiler/desc/Boiler.xml'),
    (11, 'Chiller', '/jobs/Chiller/desc/Chiller.xml'),
    (12, 'Lights', '/jobs/Lights/desc/Lights.xml');
INSERT INTO SiteSystems VALUES (1, 10), (1, 11), (2, 11), (2, 12);
-- 1: enabled, alarms, trend logs, values; 2: enabled, alarms; 3: every default admin role.
INSERT INTO Roles VALUES (1, 262196, 3), (2, 20, 0), (3, 1107964013314047, 9);
INSERT INTO NavigationTrees VALUES (1, 1, '2026-03-04 05:06:07', NULL), (2, 2, '2026-05-06 07:08:09', NULL);
INSERT INTO NavigationTreeItems VALUES
    (1, 'boiler', NULL, 'Boiler room', 'system', 'system', 1),
    (1, 'supply', 'boiler', 'Supply temperature', 'AV', 'point', 2),
    (1, 'pump', 'boiler', 'Pump', 'BO', 'point', 3),
    (1, 'chiller', NULL, 'Chiller', 'system', 'system', 4),
    (2, 'lights', NULL, 'Lights', 'system', 'system', 1),
    (2, 'hall', 'lights', 'Hall lights', 'BO', 'point', 2);
INSERT INTO Users VALUES
    (1, 1, 'jane', 'Jane Doe', 1, 'jane-help.pdf', 1, NULL, 1),
    (2, 1, 'public', NULL, 2, NULL, 1, 15, 0),
    (3, 1, 'Admin', 'Administrator', 3, NULL, 1, NULL, 0),
    (4, 2, 'admin', 'Administrator', 3, NULL, 2, NULL, 0);
INSERT INTO PermittedSystems VALUES (1, 10);
INSERT INTO UserSchedules VALUES (1, 1, 100), (1, 1, 101);
INSERT INTO BlockSchedules VALUES (1, 1, 100), (1, 1, 101), (1, 2, 101), (1, 2, 102);

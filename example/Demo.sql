-- The browse database of Demo.sln, as SQL text: the host makes Demo.sdf (SQLite) from it when missing.
CREATE TABLE files (id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE code_item_kinds (id INTEGER PRIMARY KEY, name TEXT);
CREATE TABLE code_items (id INTEGER PRIMARY KEY, parent_id INTEGER, file_id INTEGER, kind INTEGER, name TEXT, attributes INTEGER);

INSERT INTO files VALUES (1, 'Demo.h');
INSERT INTO files VALUES (2, 'Demo.cpp');

INSERT INTO code_item_kinds VALUES (1, 'Class');
INSERT INTO code_item_kinds VALUES (2, 'Function');
INSERT INTO code_item_kinds VALUES (4, 'Enumeration');
INSERT INTO code_item_kinds VALUES (5, 'Namespace');
INSERT INTO code_item_kinds VALUES (9, 'Enumerator');
INSERT INTO code_item_kinds VALUES (17, 'Struct');
INSERT INTO code_item_kinds VALUES (22, 'Member function');
INSERT INTO code_item_kinds VALUES (33, 'Macro');
INSERT INTO code_item_kinds VALUES (47, 'Typedef');

INSERT INTO code_items VALUES (1, 0, 1, 33, 'MAX_POINTS', 0);
INSERT INTO code_items VALUES (2, 0, 1, 5, 'demo', 0);
INSERT INTO code_items VALUES (3, 2, 1, 4, 'Color', 0);
INSERT INTO code_items VALUES (4, 3, 1, 9, 'Red', 0);
INSERT INTO code_items VALUES (5, 3, 1, 9, 'Green', 0);
INSERT INTO code_items VALUES (6, 2, 1, 17, 'Point', 0);
INSERT INTO code_items VALUES (7, 2, 1, 47, 'PointList', 0);
INSERT INTO code_items VALUES (8, 2, 1, 1, 'Widget', 0);
INSERT INTO code_items VALUES (9, 8, 1, 2, 'Area', 4);
INSERT INTO code_items VALUES (10, 8, 1, 22, 'Draw', 4);
INSERT INTO code_items VALUES (11, 8, 2, 22, 'Widget', 4);

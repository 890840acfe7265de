INSERT INTO Setting (S_Name, S_Value) VALUES ('Seed', 'a;b');

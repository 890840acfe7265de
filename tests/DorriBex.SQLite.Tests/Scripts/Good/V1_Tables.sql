-- the version table comes from the updater; it's not created here
CREATE TABLE Setting (SettingId INTEGER PRIMARY KEY AUTOINCREMENT, S_Name TEXT, S_Value TEXT);

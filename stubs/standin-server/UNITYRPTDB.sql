-- Stand-in for the UNITYRPTDB report database of the voice messaging server (see stubs/IBM.Data.Informix): the
-- tables behind the views that the program queries, with the columns it names; dates as yyyy-MM-dd HH:mm:ss text. No rows.
CREATE TABLE vw_portactivity (CallGuid TEXT, CallType INTEGER, CreatedDateTime TEXT, PhoneNumber TEXT, PortId TEXT, PortsAvailableToTakeCalls INTEGER, PortsInUse INTEGER);
CREATE TABLE vw_callactivity (CallGuid TEXT, CallDuration INTEGER, CreatedDateTime TEXT);
-- execute procedure NAME(p=value, ...) runs the Sql of the row named NAME, with the values bound to @p
CREATE TABLE standin_procedure (Name TEXT PRIMARY KEY, Sql TEXT);
-- the catalog, read from this file's own schema
CREATE VIEW systables AS SELECT CAST(rowid AS INTEGER) AS TabId, name AS TabName FROM sqlite_master WHERE type IN ('table', 'view');
CREATE VIEW syscolumns AS SELECT CAST(t.rowid AS INTEGER) AS TabId, c.name AS ColName, c.cid + 1 AS ColNo FROM sqlite_master AS t, pragma_table_info(t.name) AS c WHERE t.type IN ('table', 'view');

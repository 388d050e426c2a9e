-- Stand-in for the CUCXNDB database of the voice messaging server (see stubs/IBM.Data.Informix): the tables
-- behind the views that the program and the Calranex library query, with the columns they name. No rows.
CREATE TABLE vw_version (Version TEXT);
CREATE TABLE vw_location (ObjectId TEXT, IsPrimary SMALLINT, DisplayName TEXT, DTMFAccessId TEXT);
CREATE TABLE vw_vmsserver (ObjectId TEXT, ClusterMemberId INTEGER, ClusterState INTEGER, HostName TEXT, IpAddress TEXT);
CREATE TABLE vw_mediaportgroup (ObjectId TEXT, DisplayName TEXT);
CREATE TABLE vw_mediaport (ObjectId TEXT, DisplayName TEXT, MediaPortGroupDisplayName TEXT, MediaPortGroupObjectId TEXT);
CREATE TABLE vw_role (ObjectId TEXT, RoleName TEXT);
CREATE TABLE vw_configuration (FullName TEXT, Value TEXT);
CREATE TABLE vw_streamfile (FileName TEXT, TimeDeleted TEXT);
CREATE TABLE vw_conversation (ConversationName TEXT);
CREATE TABLE vw_mailboxstoremap (MailDatabase TEXT);
CREATE TABLE vw_alternatecontactnumber (MenuEntryObjectId TEXT, TransferNumber TEXT);
CREATE TABLE vw_globaluser (ObjectId TEXT, Alias TEXT, DisplayName TEXT, DTMFAccessId TEXT, IsTemplate SMALLINT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_subscriber (ObjectId TEXT, CallHandlerObjectId TEXT, Alias TEXT, FirstName TEXT, LastName TEXT, DisplayName TEXT, DTMFAccessId TEXT, IsTemplate SMALLINT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_distributionlist (ObjectId TEXT, Alias TEXT, DisplayName TEXT, DTMFAccessId TEXT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_contact (ObjectId TEXT, DisplayName TEXT, DTMFAccessId TEXT);
CREATE TABLE vw_handler (ObjectId TEXT, ObjectType INTEGER);
CREATE TABLE vw_callhandler (ObjectId TEXT, DisplayName TEXT, DTMFAccessId TEXT, IsPrimary SMALLINT, IsTemplate SMALLINT, Recipient_SubscriberObjectId TEXT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_interviewhandler (ObjectId TEXT, DisplayName TEXT, DTMFAccessId TEXT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_directoryhandler (ObjectId TEXT, DisplayName TEXT, DTMFAccessId TEXT, PartitionObjectId TEXT, LocationObjectId TEXT);
CREATE TABLE vw_dtmfaccessid (DTMFAccessId TEXT, IdIndex INTEGER, PartitionObjectId TEXT, Parent_ContactObjectId TEXT, Parent_DistributionListObjectId TEXT, Parent_GlobalUserObjectId TEXT, Parent_HandlerObjectId TEXT, Parent_LocationObjectId TEXT, Parent_SubscriberObjectId TEXT);
CREATE TABLE vw_alias (Alias TEXT, Object_GlobalUserObjectId TEXT, Object_ContactObjectId TEXT);
-- execute procedure NAME(p=value, ...) runs the Sql of the row named NAME, with the values bound to @p
CREATE TABLE standin_procedure (Name TEXT PRIMARY KEY, Sql TEXT);
-- the catalog, read from this file's own schema
CREATE VIEW systables AS SELECT CAST(rowid AS INTEGER) AS TabId, name AS TabName FROM sqlite_master WHERE type IN ('table', 'view');
CREATE VIEW syscolumns AS SELECT CAST(t.rowid AS INTEGER) AS TabId, c.name AS ColName, c.cid + 1 AS ColNo FROM sqlite_master AS t, pragma_table_info(t.name) AS c WHERE t.type IN ('table', 'view');

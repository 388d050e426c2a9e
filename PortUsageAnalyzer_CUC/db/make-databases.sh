#!/bin/sh
# Makes the two empty SQLite files shipped beside the executable (needs the sqlite3 CLI).
# PortUsageAnalyzer_CUC.db3: the local working database of the load and the reports.
# RawServerData_clean.db3: the template that each raw server data export is copied from.
set -e
cd "$(dirname "$0")"
rm -f PortUsageAnalyzer_CUC.db3 RawServerData_clean.db3

sqlite3 PortUsageAnalyzer_CUC.db3 <<'SQL'
CREATE TABLE RawPortData (PORT INTEGER, CALLTYPE INTEGER, STARTTIME TEXT, ENDTIME TEXT, SECONDS INTEGER,
  STARTMINUTE INTEGER, ENDMINUTE INTEGER, LinesAvailableToTakeCalls INTEGER, LinesInUse INTEGER);
CREATE TABLE PORTAVAILABILITY (MINUTE INTEGER, MinLinesAvailableToTakeCalls INTEGER, MaxLinesInUse INTEGER);
CREATE TABLE CALLDISTRIBUTION (Port INTEGER, PortName TEXT, InboundCalls INTEGER, MWIDialouts INTEGER,
  NotificationDialouts INTEGER, TRAPDialouts INTEGER);
CREATE TABLE PORTTIMEUSAGE (Port INTEGER, PortName TEXT, InboundCalls INTEGER, MWIDialouts INTEGER,
  NotificationDialouts INTEGER, TRAPDialouts INTEGER, InboundCallSeconds INTEGER, MWIDialoutSeconds INTEGER,
  NotificationDialoutSeconds INTEGER, TRAPDialoutSeconds INTEGER);
CREATE TABLE CallTraffic (MINUTE INTEGER, InboundCalls INTEGER, MWIDialouts INTEGER, NotificationDialouts INTEGER,
  TRAPDialouts INTEGER);
SQL

sqlite3 RawServerData_clean.db3 <<'SQL'
CREATE TABLE Server (Name TEXT, IPAddress TEXT, Version TEXT);
CREATE TABLE vw_MediaPort (ObjectId TEXT, DisplayName TEXT, MediaPortGroupDisplayName TEXT, MediaPortGroupObjectId TEXT);
CREATE TABLE vw_MediaPortGroup (ObjectId TEXT, DisplayName TEXT);
CREATE TABLE vw_PortActivity (CALLGUID TEXT, CALLTYPE INTEGER, CREATEDDATETIME TEXT, PHONENUMBER TEXT, PORTID TEXT,
  PORTSAVAILABLETOTAKECALLS INTEGER, PORTSINUSE INTEGER);
CREATE TABLE vw_CallActivity (CallDuration INTEGER, CallGUID TEXT, CreatedDateTime TEXT);
SQL

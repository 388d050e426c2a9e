#!/bin/sh
# Makes an empty stand-in server for the Informix stand-in (stubs/IBM.Data.Informix): ROOT/HOST/CUCXNDB.db and
# ROOT/HOST/UNITYRPTDB.db from the scripts in stubs/standin-server. Needs the sqlite3 command.
set -e
[ $# -eq 2 ] || { echo "usage: $0 ROOT HOST" >&2; exit 2; }
mkdir -p "$1/$2"
for database in CUCXNDB UNITYRPTDB; do
    sqlite3 -bail "$1/$2/$database.db" < "$(dirname "$0")/standin-server/$database.sql"
done

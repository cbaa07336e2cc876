#!/usr/bin/env bash
# Sets up the MariaDB databases of the MoClient service on this machine: starts the server, makes
# the program's database user (root signs in by socket) and loads, for each database, its schema
# (NAME.sql) and its seed (NAME-seed.sql). Both are written to be loaded again on a loaded database.
set -eu
cd "$(dirname "$0")"
mariadb-admin -u root status >/dev/null 2>&1 || service mariadb start >/dev/null
mariadb -u root <<'SQL'
CREATE USER IF NOT EXISTS 'modraw'@'localhost' IDENTIFIED BY 'modraw';
GRANT ALL ON mousers.* TO 'modraw'@'localhost';
GRANT ALL ON modraw.* TO 'modraw'@'localhost';
GRANT ALL ON moproducts.* TO 'modraw'@'localhost';
SQL
for db in mousers modraw moproducts; do
  for f in "$db.sql" "$db-seed.sql"; do
    [ -f "$f" ] && mariadb -u root < "$f"
  done
done
exit 0

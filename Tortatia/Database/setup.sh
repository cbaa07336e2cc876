#!/usr/bin/env bash
# Sets up the MariaDB databases of the MoClient service on this machine: starts the server (table
# names that ignore case), makes the program's database user (root signs in by socket) and loads,
# for each database, its schema (NAME.sql) and its seed (NAME-seed.sql). Both are written to be
# loaded again on a loaded database.
set -eu
cd "$(dirname "$0")"
# The program's SQL names its tables in more than one case (Projects, modraw.projects), as a
# server whose table names ignore case reads them.
cnf=/etc/mysql/mariadb.conf.d/60-modraw.cnf
[ -f "$cnf" ] || printf '[mysqld]\nlower_case_table_names = 1\n' > "$cnf"
if [ "$(mariadb -u root -N -e 'SELECT @@lower_case_table_names' 2>/dev/null)" != 1 ]; then
  service mariadb stop >/dev/null 2>&1 || true
  service mariadb start >/dev/null
fi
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

#!/usr/bin/env bash
# Starts the local MariaDB that stands in for SQL Server (installing mariadb-server when missing),
# on 127.0.0.1:3307 with its own data folder under .db/, then loads database/ fresh.
set -euo pipefail
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
data="$root/.db/data"; sock="$root/.db/mysqld.sock"
if ! command -v mariadbd >/dev/null && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
export PATH="$PATH:/usr/sbin"
client() { mariadb --no-defaults --socket="$sock" -uroot "$@"; }
if ! mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$data/mysql" ]; then
    mkdir -p "$data"
    mariadb-install-db --no-defaults --datadir="$data" --user="$(id -un)" --auth-root-authentication-method=normal >/dev/null
  fi
  mariadbd --no-defaults --datadir="$data" --socket="$sock" --pid-file="$root/.db/mysqld.pid" \
    --port=3307 --bind-address=127.0.0.1 --user="$(id -un)" --lower-case-table-names=1 \
    --log-error="$root/.db/error.log" >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$sock" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
client -e "CREATE USER IF NOT EXISTS 'cydarel'@'127.0.0.1' IDENTIFIED BY 'cydarel'; GRANT ALL ON *.* TO 'cydarel'@'127.0.0.1';"
client -e "DROP DATABASE IF EXISTS chatsys; DROP DATABASE IF EXISTS admin; DROP DATABASE IF EXISTS menus; DROP DATABASE IF EXISTS products; DROP DATABASE IF EXISTS shop; DROP DATABASE IF EXISTS talent;
  CREATE DATABASE chatsys; CREATE DATABASE admin; CREATE DATABASE menus; CREATE DATABASE products; CREATE DATABASE shop; CREATE DATABASE talent;"
client chatsys < "$root/database/tables.sql"
for f in "$root"/database/*.sql; do
  [ "$(basename "$f")" = tables.sql ] || client chatsys < "$f"
done

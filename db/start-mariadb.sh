#!/usr/bin/env bash
# Starts a MariaDB server on 127.0.0.1 with a fresh data folder and creates the test database and user.
# Settings: DB_PORT (3306), DB_DATA (/tmp/toolkit-mariadb), DB_NAME, DB_USER, DB_PASSWORD (all "toolkit").
set -euo pipefail
port=${DB_PORT:-3306}; data=${DB_DATA:-/tmp/toolkit-mariadb}
name=${DB_NAME:-toolkit}; user=${DB_USER:-toolkit}; password=${DB_PASSWORD:-toolkit}
[ -f "$data/mariadb.pid" ] && kill "$(cat "$data/mariadb.pid")" 2>/dev/null && sleep 2
rm -rf "$data" && mkdir -p "$data"
mariadb-install-db --no-defaults --user=root --datadir="$data" --auth-root-authentication-method=socket > "$data.install.log" 2>&1
mariadbd --no-defaults --user=root --datadir="$data" --socket="$data/mariadb.sock" --pid-file="$data/mariadb.pid" \
  --bind-address=127.0.0.1 --port="$port" --skip-name-resolve > "$data.log" 2>&1 &
for _ in $(seq 60); do mariadb-admin --socket="$data/mariadb.sock" ping >/dev/null 2>&1 && break; sleep 1; done
mariadb --socket="$data/mariadb.sock" -e "CREATE DATABASE IF NOT EXISTS \`$name\`;
  CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$password';
  GRANT ALL ON \`$name\`.* TO '$user'@'127.0.0.1';"
echo "MariaDB on 127.0.0.1:$port, database $name, user $user"

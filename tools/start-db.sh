#!/usr/bin/env bash
# Starts the database the programs and tests use: a private PostgreSQL cluster on 127.0.0.1 (Debian's
# postgresql), the database and role "rallato", the schema and seed of db/*.sql (reloaded when those files
# change), and the ODBC DSN "DX120" (Debian's odbc-postgresql driver) that 019's Manager connects to.
# Idempotent. Runs as root (the server itself runs as the postgres user).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
PGBIN="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
PGDATA="${RALLATO_PGDATA:-/tmp/rallato-pg}"
PGPORT="${RALLATO_PGPORT:-5433}"
DB=rallato; ROLE=rallato; PASS=rallato
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
# One start at a time (several test runs may call this together).
exec 9>"${PGDATA%/}.lock"; flock 9

if [ ! -s "$PGDATA/PG_VERSION" ]; then
  mkdir -p "$PGDATA"; [ "$(id -u)" = 0 ] && chown postgres:postgres "$PGDATA"
  as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
  cat >> "$PGDATA/postgresql.conf" <<CONF
listen_addresses = '127.0.0.1'
port = $PGPORT
unix_socket_directories = '$PGDATA'
CONF
  # Only the local socket trusts; TCP (the ODBC path) asks for the password.
  cat > "$PGDATA/pg_hba.conf" <<CONF
local all all trust
host  all all 127.0.0.1/32 scram-sha-256
CONF
fi
if ! as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
  as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w start >/dev/null 9>&-   # the server must not hold the lock
fi
PSQL=(as_pg env PGOPTIONS=--client-min-messages=warning "$PGBIN/psql" -h "$PGDATA" -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1 -q -X)

# Role and database; the schema is reloaded when db/*.sql differ from what was loaded last.
"${PSQL[@]}" -d postgres -c "DO \$\$BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname='$ROLE') THEN CREATE ROLE $ROLE LOGIN PASSWORD '$PASS'; END IF; END\$\$;"
SUM="$(cat "$ROOT"/db/*.sql | sha1sum | cut -c1-40)"
LOADED="$("${PSQL[@]}" -d postgres -tAc "SELECT shobj_description(oid,'pg_database') FROM pg_database WHERE datname='$DB'")"
if [ "$LOADED" != "$SUM" ]; then
  "${PSQL[@]}" -d postgres -c "DROP DATABASE IF EXISTS $DB WITH (FORCE)" -c "CREATE DATABASE $DB OWNER $ROLE"
  for f in "$ROOT"/db/*.sql; do
    as_pg "$PGBIN/psql" -h "$PGDATA" -p "$PGPORT" -U "$ROLE" -d "$DB" -v ON_ERROR_STOP=1 -q -X -f - < "$f" >/dev/null
  done
  "${PSQL[@]}" -d postgres -c "COMMENT ON DATABASE $DB IS '$SUM'"
fi

# The DSN (system file when writable, else $ODBCINI or ~/.odbc.ini; $ODBCSYSINI's when set). BoolsAsChar=0 returns booleans as
# Boolean, ByteaAsLongVarBinary=1 returns bytea as byte[], TextAsLongVarchar=1 reads long text whole,
# UseServerSidePrepare=1 keeps parameter types.
DRIVER="PostgreSQL Unicode"
odbcinst -q -d 2>/dev/null | grep -qx "\[$DRIVER\]" || DRIVER="$(find /usr/lib -name psqlodbcw.so 2>/dev/null | head -1)"
DSN="[DX120]
Description=Rallato database (PostgreSQL)
Driver=$DRIVER
Servername=127.0.0.1
Port=$PGPORT
Database=$DB
Username=$ROLE
Password=$PASS
BoolsAsChar=0
ByteaAsLongVarBinary=1
TextAsLongVarchar=1
UnknownSizes=2
MaxVarcharSize=8190
UseServerSidePrepare=1
"
# Rallato.Persist's connection string names SERVER=NotTheServer, which the driver takes as the host: that name is
# this machine.
if ! grep -qiE '^[^#]*[[:space:]]NotTheServer([[:space:]]|$)' /etc/hosts; then
  if [ -w /etc/hosts ]; then echo "127.0.0.1 NotTheServer" >> /etc/hosts
  else echo "start-db: add '127.0.0.1 NotTheServer' to /etc/hosts" >&2; fi
fi
INI=/etc/odbc.ini; [ -w /etc ] || INI="${ODBCINI:-$HOME/.odbc.ini}"
if [ -n "${ODBCSYSINI:-}" ]; then mkdir -p "$ODBCSYSINI"; INI="$ODBCSYSINI/odbc.ini"; fi   # a side-by-side cluster
touch "$INI"
python3 - "$INI" "$DSN" <<'PY'
import re, sys
path, dsn = sys.argv[1], sys.argv[2]
text = open(path).read()
text = re.sub(r'(?ms)^\[DX120\]\n.*?(?=^\[|\Z)', '', text)
open(path, 'w').write(text.rstrip('\n') + ('\n\n' if text.strip() else '') + dsn)
PY

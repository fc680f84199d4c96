#!/bin/sh
# Starts the machine's PostgreSQL, makes an empty database named $1 and prints its connection string.
set -e
db=${1:?usage: ./db.sh NAME}
if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq >&2 && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >&2
fi
service postgresql start >&2
cd /tmp
runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 -v db="$db" >&2 <<'SQL'
ALTER ROLE postgres PASSWORD 'postgres';
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db";
SQL
echo "Host=127.0.0.1;Username=postgres;Password=postgres;Database=$db"

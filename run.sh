#!/bin/bash
# Builds the site, creates the stand-in database from db/schema.sql when it is missing, and serves
# ROOT (default src) with fastcgi-mono-server4 behind nginx on http://127.0.0.1:PORT (default 8080) until stopped.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
ROOT=$(realpath "${ROOT:-src}")
dotnet build stubs -v q -nologo
dotnet build src -v q -nologo
mkdir -p "$ROOT/App_Data"
[ -f "$ROOT/App_Data/AddVisa.db" ] || sqlite3 "$ROOT/App_Data/AddVisa.db" < db/schema.sql
sed -e "s|PORT|$PORT|g; s|FCGI|$((PORT + 1000))|; s|ROOT|$ROOT|" nginx.conf > "/tmp/addvisa-nginx-$PORT.conf"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$((PORT + 1000)) &
nginx -e stderr -c "/tmp/addvisa-nginx-$PORT.conf" &
wait

#!/bin/sh
# Builds the site and serves it at http://127.0.0.1:8080/: the SQL Server stand-in (stubs/) on the
# database file $DB (data/solveliaDB.sqlite unless set), which runs the schema and the scripts in $SEED
# when that file is new; fastcgi-mono-server4 with the site in src/; nginx in front of it.
# Stops them all when it ends; with a command after it, runs that command and then ends.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
dotnet build stubs -v q -nologo -o run/stand-in
mkdir -p data run src/anasayfaResim src/korkuluklar src/merdivenler
trap 'kill $pids 2>/dev/null' EXIT
trap 'exit 130' INT TERM
port=$(grep -o '127.0.0.1,[0-9]*' src/Web.config | cut -d, -f2)
dotnet run/stand-in/SqlServerStandIn.dll "$port" "${DB:-data/solveliaDB.sqlite}" src/App_Data/solveliaDB.sql $SEED &
pids=$!
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9009 &
pids="$pids $!"
nginx -p "$PWD/" -c nginx.conf -e run/nginx-error.log -g 'daemon off;' &
pids="$pids $!"
for i in $(seq 120); do
    [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/)" = 200 ] && break
    sleep 1
done
if [ $# -gt 0 ]; then "$@"; else echo "The site is at http://127.0.0.1:8080/ (Ctrl+C stops it)"; wait; fi

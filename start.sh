#!/usr/bin/env bash
# Builds the site and the SQL Server stand-in, then runs the stand-in, fastcgi-mono-server4 and nginx
# until stopped: http://127.0.0.1:8080/class_chengxu.aspx. Usage: ./start.sh [database file]
set -e
cd "$(dirname "$0")"
db=$(realpath -m "${1:-run/free.db}")
mkdir -p run
dotnet build src/free.csproj -v q -nologo
dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo -o run/stub
trap 'kill $(jobs -p) 2>/dev/null' EXIT
dotnet run/stub/SqlServer.dll 14330 "$db" db/free.sql &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9001 /printlog=false &
nginx -p "$PWD/" -c conf/nginx.conf &
wait -n

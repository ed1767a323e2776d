#!/bin/bash
# Builds the site, starts PostgreSQL through stubs/, fastcgi-mono-server4 and nginx, and prints the address.
set -e
cd "$(dirname "$0")"
dotnet build GridViewTestProject.csproj
bash ../stubs/db.sh
nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null || true
pkill -f fastcgi-mono-server4 || true
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > /tmp/gridviewtestproject-fastcgi.log 2>&1 &
nginx -p "$PWD/" -c nginx.conf
# The first request compiles the pages.
for i in $(seq 60); do curl -sf http://localhost:8089/ > /dev/null && break; sleep 1; done
echo "http://localhost:8089/"

#!/bin/bash
# Stand-in for SQL Server: starts PostgreSQL, makes the role and database galtanor if missing,
# and loads the schema and sample rows (LinqToSqlGaltanorServices/src/Database.sql).
set -e
service postgresql start
sql() { runuser -u postgres -- psql -tAc "$1"; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'galtanor'")" = 1 ] || sql "CREATE ROLE galtanor LOGIN PASSWORD 'galtanor'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'galtanor'")" = 1 ] || sql "CREATE DATABASE galtanor OWNER galtanor"
PGPASSWORD=galtanor PGOPTIONS="-c client_min_messages=warning" psql -q -v ON_ERROR_STOP=1 -h localhost -U galtanor -d galtanor -f "$(dirname "$0")/../LinqToSqlGaltanorServices/src/Database.sql"

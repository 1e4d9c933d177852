#!/usr/bin/env bash
# Starts a local PostgreSQL 15 on 127.0.0.1 (port BD_PUERTO, 54329 by default) with the database "localizacion"
# holding the host's tables (stubs/BD/BD.sql) and the module's schema (src/BD/Localizacion.sql), made anew.
# Prints the line to export: BD_CONEXION=...
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
puerto=${BD_PUERTO:-54329}
datos=/tmp/localizacion_pg
bin=/usr/lib/postgresql/15/bin
if ! runuser -u postgres -- $bin/pg_ctl -D $datos status >/dev/null 2>&1; then
    rm -rf $datos && mkdir -p $datos && chown postgres $datos
    (cd / && runuser -u postgres -- $bin/initdb -D $datos -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null)
    (cd / && runuser -u postgres -- $bin/pg_ctl -D $datos -l $datos/log -w -o "-c listen_addresses=127.0.0.1 -p $puerto -k $datos" start >/dev/null)
fi
export PGOPTIONS="-c client_min_messages=warning"
psql="psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $puerto -U postgres"
$psql -c "DROP DATABASE IF EXISTS localizacion WITH (FORCE)" -c "CREATE DATABASE localizacion" >/dev/null
$psql -d localizacion -f "$raiz/stubs/BD/BD.sql" -f "$raiz/src/BD/Localizacion.sql" >/dev/null
echo "BD_CONEXION=Host=127.0.0.1;Port=$puerto;Username=postgres;Database=localizacion"

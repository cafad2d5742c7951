#!/usr/bin/env bash
# Starts or stops the stand-in services of this project: PostgreSQL in a folder of its own, the
# SQL Server stand-in (stubs/SqlServer) in front of it on 127.0.0.1, and the ERP sample database
# (stubs/erp.sql, loaded anew at each start). Usage: stubs/services.sh start|stop
set -euo pipefail
HERE=$(cd "$(dirname "$0")" && pwd)
RUN=${ZENRILOR_RUN:-/tmp/zenrilor-services}
PGPORT=${ZENRILOR_PGPORT:-54329}
TDSPORT=${ZENRILOR_TDSPORT:-14333}
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

case "${1:-}" in
start)
  mkdir -p "$RUN"
  [ "$(id -u)" = 0 ] && chown postgres "$RUN"
  [ -f "$RUN/pg/PG_VERSION" ] || as_pg "$PGBIN/initdb" -D "$RUN/pg" --auth=trust -E UTF8 -U postgres >/dev/null
  as_pg "$PGBIN/pg_ctl" -D "$RUN/pg" status >/dev/null 2>&1 ||
    as_pg "$PGBIN/pg_ctl" -D "$RUN/pg" -l "$RUN/pg/server.log" -w \
      -o "-p $PGPORT -k $RUN -c listen_addresses=127.0.0.1 -c DateStyle=ISO,MDY" start >/dev/null
  psql=("$PGBIN/psql" -h 127.0.0.1 -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1 -q)
  "${psql[@]}" -d postgres -c 'DROP DATABASE IF EXISTS "ERP" WITH (FORCE)' -c 'CREATE DATABASE "ERP"'
  "${psql[@]}" -d ERP -f "$HERE/erp.sql" >/dev/null
  if ! [ -f "$RUN/sqlserver.pid" ] || ! kill -0 "$(cat "$RUN/sqlserver.pid")" 2>/dev/null; then
    dotnet build "$HERE/SqlServer" -c Release -o "$RUN/sqlserver" -v q -nologo >/dev/null
    nohup dotnet "$RUN/sqlserver/SqlServer.dll" "$TDSPORT" "Host=127.0.0.1;Port=$PGPORT;Username=postgres" \
      >"$RUN/sqlserver.log" 2>&1 &
    echo $! >"$RUN/sqlserver.pid"
    for _ in $(seq 50); do (echo >"/dev/tcp/127.0.0.1/$TDSPORT") 2>/dev/null && break; sleep 0.2; done
  fi
  echo "services up: SQL Server stand-in on 127.0.0.1,$TDSPORT; PostgreSQL on 127.0.0.1:$PGPORT"
  ;;
stop)
  if [ -f "$RUN/sqlserver.pid" ]; then kill "$(cat "$RUN/sqlserver.pid")" 2>/dev/null || true; rm -f "$RUN/sqlserver.pid"; fi
  [ -f "$RUN/pg/PG_VERSION" ] && as_pg "$PGBIN/pg_ctl" -D "$RUN/pg" -m fast stop >/dev/null 2>&1 || true
  ;;
*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:8080/ until stopped; "bash start.sh test" runs the tests against it instead.
set -eu
cd "$(dirname "$0")"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
if ! mariadb-admin ping >/dev/null 2>&1; then
  service mariadb start
  pids+=("$(cat /run/mysqld/mysqld.pid)")
fi
# A start never wipes data: the schema is loaded only when the database is missing
mariadb -e 'USE propertydb' 2>/dev/null || mariadb < src/App_Data/schema.sql
dotnet build src
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 & pids+=($!)
nginx -p "$PWD" -c nginx.conf -g 'daemon off;' & pids+=($!)
if [ "${1:-}" = test ]; then
  mariadb propertydb < tests/ads.sql
  for i in $(seq 60); do curl -sf http://127.0.0.1:8080/Default2.aspx >/dev/null && break; sleep 2; done
  dotnet test tests
else
  wait
fi

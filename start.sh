#!/bin/bash
# Builds and starts the site at http://127.0.0.1:8080/: the SQL Server stand-in from stubs/, filled
# with src/App_Data/Photos.sql and the .sql files given, Mono's FastCGI host, and nginx before it.
# "./start.sh stop" stops what it started.
set -e
rows=()
for file in "$@"; do [ "$file" = stop ] || rows+=("$(realpath "$file")"); done
cd "$(dirname "$0")"
run=$PWD/.run
if [ -f "$run/pids" ]; then
    for pid in $(cat "$run/pids"); do kill "$pid" 2>/dev/null && tail --pid="$pid" -f /dev/null || true; done
    rm "$run/pids"
fi
[ "$1" = stop ] && exit 0
mkdir -p "$run"
dotnet build -v q src
dotnet build -v q stubs
start() { name=$1; shift; setsid nohup "$@" > "$run/$name.log" 2>&1 < /dev/null & echo $! >> "$run/pids"; }
start database dotnet stubs/bin/Debug/net10.0/SqlServerStandIn.dll 1433 src/App_Data/Photos.sql "${rows[@]}"
start fastcgi fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000
start nginx nginx -p "$run" -e stderr -c "$PWD/nginx.conf" -g "daemon off;"
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/ && exit 0; sleep 1; done
echo "The site did not start; see $run/*.log" >&2
exit 1

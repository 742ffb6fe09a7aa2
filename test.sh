#!/usr/bin/env bash
# Builds everything, starts the stand-ins under stubs/ on this machine, runs the tests, stops them.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MyMoviesBrowser.sln -v q -nologo
work=$(mktemp -d)
mkdir -p "$work/tmp"
export XDG_CONFIG_HOME="$work/config" TMPDIR="$work/tmp"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true; rm -rf "$work"' EXIT
start() { # name, ready pattern, command...
    local name=$1 ready=$2; shift 2
    "$@" > "$work/$name.log" 2>&1 &
    pids+=($!)
    for _ in $(seq 100); do grep -q "$ready" "$work/$name.log" && return; sleep 0.2; done
    cat "$work/$name.log"; exit 1
}
start sql "TDS port" dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$work/sql" \
    004_MyMoviesBrowserLibrary/src/MyMoviesBrowser.sql stubs/SqlServer/MyMovies.sql stubs/data/MyMovies.sample.sql
start web "http_proxy=" dotnet stubs/WebServices/bin/Debug/net10.0/WebServices.dll stubs/data
export http_proxy=$(grep -o 'http://127.0.0.1:[0-9]*' "$work/web.log")
dotnet test tests/Tests.csproj --no-build -nologo "$@" || { cat "$work/sql.log" "$work/web.log"; exit 1; }

#!/usr/bin/env bash
# Starts the add-in in the media-centre host stand-in, against the SQL Server stand-in and the sample data in
# stubs/data (run from anywhere; the sample rows name folders relative to the project root).
set -euo pipefail
cd "$(dirname "$0")/../.."
dotnet build MyMoviesBrowser.sln -v q -nologo > /dev/null
work=$(mktemp -d)
export XDG_CONFIG_HOME="$work/config"
mkdir -p "$XDG_CONFIG_HOME/MyMoviesBrowser"
cat > "$XDG_CONFIG_HOME/MyMoviesBrowser/Settings.xml" <<'XML'
<?xml version="1.0"?>
<Settings>
  <MyMoviesServerName>127.0.0.1</MyMoviesServerName>
  <TVFolder><string>stubs/data/tv</string></TVFolder>
</Settings>
XML
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll "$work/sql" 004_MyMoviesBrowserLibrary/src/MyMoviesBrowser.sql \
    stubs/SqlServer/MyMovies.sql stubs/data/MyMovies.sample.sql stubs/data/MyMoviesBrowser.sample.sql > "$work/sql.log" 2>&1 &
sql=$!
trap 'kill $sql; rm -rf "$work"' EXIT
until grep -q "TDS port" "$work/sql.log"; do sleep 0.2; done
mono --debug stubs/MediaCenter/bin/Debug/net48/MediaCenter.exe 002_MyMoviesBrowser/bin/Debug/net48/MyMoviesBrowser.dll

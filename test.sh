#!/usr/bin/env bash
# Builds everything and runs all tests, with the SQL Server stand-in started on a fresh database.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WeatherStationMonitor.slnx
data=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 127.0.0.1 14330 "$data/test.db" 001_WeatherStationMonitorDAL/schema.sql &
server=$!
trap 'kill $server 2>/dev/null; rm -rf "$data"' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
dotnet test tests/WeatherStationMonitor.Tests --no-build

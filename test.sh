#!/usr/bin/env bash
# Builds everything and runs all tests, with the SQL Server stand-in on a fresh database and the site started
# as run.sh starts it.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WeatherStationMonitor.slnx
data=$(mktemp -d)
source web/start.sh "$data/test.db"
trap 'stop_site; rm -rf "$data"' EXIT
dotnet test tests/WeatherStationMonitor.Tests --no-build

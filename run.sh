#!/usr/bin/env bash
# Builds and starts the site: the SQL Server stand-in (database kept in the site's App_Data), the web host
# and nginx at http://127.0.0.1:8080/login.aspx. Ctrl+C stops all three.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WeatherStationMonitor.slnx
mkdir -p WeatherStationMonitor/src/App_Data
source web/start.sh WeatherStationMonitor/src/App_Data/WeatherStationMonitor.db
trap stop_site EXIT
trap "exit 130" INT TERM
echo "Serving http://127.0.0.1:8080/login.aspx (Ctrl+C stops)"
wait

#!/usr/bin/env bash
# Builds everything and runs all tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WeatherStationMonitor.slnx
dotnet test tests/WeatherStationMonitor.Tests --no-build

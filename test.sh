#!/usr/bin/env bash
# Builds everything and runs all tests, with the stand-ins running. Needs a display (xvfb-run -a).
set -e
cd "$(dirname "$0")"
dotnet build GWM.sln -c Release
. stubs/standins.sh
trap stop_standins EXIT
start_standins
export STANDIN_DIR SQL_PORT OEM_PORT FTP_PORT
MONO_IOMAP=all dotnet test tests/GWM.Tests -c Release --no-build "$@"

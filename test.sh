#!/usr/bin/env bash
# Builds everything and runs all tests, with the stand-ins running. Needs a display (xvfb-run -a).
set -e
cd "$(dirname "$0")"
bash stubs/avb32/build.sh
bash stubs/printer/build.sh
dotnet build GWM.sln -c Release
. stubs/standins.sh
trap stop_standins EXIT
start_standins
# The DMS data set the tests start from; the DMS stand-in maps the program's drive there.
cp -r stubs/avb32/data/. "$STANDIN_DIR/dms/"
export AVB_ROOT="$STANDIN_DIR/dms" STANDIN_DIR SQL_PORT OEM_PORT FTP_PORT
# MONO_PATH lets the AppDomains the program makes for its DMS calls find its assemblies; the
# culture is a US dealer's.
LANG=en_US.UTF-8 MONO_PATH="$PWD/tests/GWM.Tests/bin/Release/net48" MONO_IOMAP=all timeout 1200 dotnet test tests/GWM.Tests -c Release --no-build "$@"

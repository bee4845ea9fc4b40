#!/usr/bin/env bash
# Starts the program (GWM.exe) under Mono from its install folder, with the stand-ins running.
set -e
cd "$(dirname "$0")"
bash stubs/avb32/build.sh
bash stubs/printer/build.sh
dotnet build GWM.sln -c Release
. stubs/standins.sh
. stubs/layout.sh
trap stop_standins EXIT
start_standins
layout_install
cd "$APP_DIR"
LANG=en_US.UTF-8 MONO_IOMAP=all mono GWM.exe

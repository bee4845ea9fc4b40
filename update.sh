#!/usr/bin/env bash
# Starts the updater under Mono from the install folder. Its manifest is the AppVersionUrl setting
# (VersionInfo.xml beside it unless given): ./update.sh [manifest]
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
[ -n "$1" ] && sed -i "s|key=\"AppVersionUrl\" value=\"[^\"]*\"|key=\"AppVersionUrl\" value=\"$(realpath "$1")\"|" "$APP_DIR/QUATALOR.exe.config"
cd "$APP_DIR"
LANG=en_US.UTF-8 MONO_IOMAP=all mono QUATALOR.exe

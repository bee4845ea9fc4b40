#!/bin/sh
# Builds the stand-in for the DMS record-file library (avb32.dll) as libavb32.so beside this script.
cd "$(dirname "$0")" && gcc -shared -fPIC -O2 -o libavb32.so avb32.c

#!/bin/sh
# Builds the preload fix for libgdiplus's text placement when printing as libgdipps_textfix.so beside this script.
cd "$(dirname "$0")" && gcc -shared -fPIC -O2 -Wall -o libgdipps_textfix.so gdipps_textfix.c -ldl

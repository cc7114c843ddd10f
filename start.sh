#!/usr/bin/env bash
# Builds the program and starts it under Mono in its output folder, with the stand-ins of stubs/
# preloaded (see README); under xvfb-run when there is no display. Arguments go to mono.
set -e
root=$(cd "$(dirname "$0")" && pwd)
exe=$root/src/bin/Debug/net48
dotnet build "$root/src" -nologo -v q > /dev/null
cd "$exe"
run=(env LD_PRELOAD="$exe/libwinpath.so $exe/libptyioctl.so" MONO_IOMAP=all FONTCONFIG_FILE="$root/stubs/fonts/fonts.conf" mono "$@" RenlaNex.exe)
if [ -n "$DISPLAY" ]; then exec "${run[@]}"; else exec xvfb-run -a -s '-screen 0 1280x1024x24' "${run[@]}"; fi

#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (forms need a display: xvfb-run).
set -e
cd "$(dirname "$0")/.."
dotnet build tests/RenlaNex.Tests -c Debug
cd tests/RenlaNex.Tests/bin/Debug/net48
xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD="$PWD/libwinpath.so $PWD/libptyioctl.so" MONO_IOMAP=all FONTCONFIG_FILE="$OLDPWD/stubs/fonts/fonts.conf" \
  mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" RenlaNex.Tests.dll -parallel none -noshadow "$@"

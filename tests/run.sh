#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono with the stand-ins of stubs/
# preloaded (forms need a display: xvfb-run); a run that hangs is stopped after 15 minutes.
# Arguments go to the xunit console runner. Mono's file dialog opens in the desktop folder when its last folder
# (~/.mono/mwf_config) is gone, and refuses every file while that folder doesn't exist: the tests give it this one.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/RenlaNex.Tests" -c Debug
cd "$root/tests/RenlaNex.Tests/bin/Debug/net48"
xvfb-run -a -s "-screen 0 1280x1024x24" env LD_PRELOAD="$PWD/libwinpath.so $PWD/libptyioctl.so" MONO_IOMAP=all XDG_DESKTOP_DIR="$PWD" FONTCONFIG_FILE="$root/stubs/fonts/fonts.conf" \
  timeout -k 10 900 mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" RenlaNex.Tests.dll -parallel none -noshadow "$@"

#!/usr/bin/env bash
# Starts the scale indicator stand-in (Program.cs here) and then the program beside it; when the
# program closes, the stand-in stops too. The program runs through the top start.sh (builds it, preloads
# the stand-ins of stubs/, libptyioctl.so among them: the pty's modem lines for Mono's SerialPort).
#   bash stubs/device/start.sh serial [/dev/ttyUSB9]  a socat pty pair; the program opens the first end
#                                                    (choose it as its COM port), the stand-in the other
#   bash stubs/device/start.sh tcp-server 9301        the stand-in listens on 127.0.0.1:9301 (program as client)
#   bash stubs/device/start.sh tcp-client 9301        the stand-in connects to the program's server on 127.0.0.1:9301
# The device's files are kept in $DEVICE_FILES (default /tmp/scale-indicator), its log is $DEVICE_FILES.log,
# and a number written to $DEVICE_FILES.in sets the load on the scale (echo 150.25 > /tmp/scale-indicator.in).
# Alone: dotnet stubs/device/bin/out/ScaleIndicator.dll --serial PTY | --tcp-server PORT | --tcp-client PORT
#        [--folder DIR] [--format ST|SH] [--weight KG], and a number typed into it sets the load.
set -e
here=$(cd "$(dirname "$0")" && pwd)
files=${DEVICE_FILES:-/tmp/scale-indicator}
dotnet build "$here/ScaleIndicator.csproj" -o "$here/bin/out" -nologo -v q > /dev/null
pids=()
trap 'kill "${pids[@]}" 2> /dev/null' EXIT

case "$1" in
serial)
    link=${2:-/dev/ttyUSB9}
    socat pty,link="$link",raw,echo=0 pty,link="$files.pty",raw,echo=0 &
    pids+=($!)
    sleep 1
    args=(--serial "$files.pty")
    ;;
tcp-server|tcp-client)
    args=(--$1 "${2:-9301}")
    ;;
*)
    sed -n '2,12p' "$0"; exit 1
    ;;
esac
[ -p "$files.in" ] || mkfifo "$files.in"
exec 3<> "$files.in"
dotnet "$here/bin/out/ScaleIndicator.dll" "${args[@]}" --folder "$files" <&3 > "$files.log" 2>&1 &
pids+=($!)
bash "$here/../../start.sh"

#!/bin/bash
# Starts LcdClockControler against the LE-01 stand-in (no clock is attached here): builds the
# program and the preload library, starts the emulator on PORT (default /dev/ttyACM0), runs the
# program with mono, and stops the emulator when the window closes.
# usage: stubs/start.sh [--mute] [PORT]      (xvfb-run -a stubs/start.sh where there is no display)
set -e
cd "$(dirname "$0")/.."
PORT=/dev/ttyACM0
for a in "$@"; do [ "$a" = --mute ] || PORT=$a; done
dotnet build src -nologo -v q
gcc -shared -fPIC -o stubs/ioctl_preload.so stubs/ioctl_preload.c -ldl
python3 stubs/le01_emulator.py "$@" &
EMU=$!
trap 'kill $EMU 2>/dev/null; wait $EMU' EXIT
for i in $(seq 50); do [ -L "$PORT" ] && break; sleep 0.1; done
LD_PRELOAD=$PWD/stubs/ioctl_preload.so mono src/bin/Debug/net48/LcdClockControler.exe

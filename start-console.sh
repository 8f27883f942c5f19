#!/usr/bin/env bash
# Builds and starts the teacher console under Mono with the stand-in client library and its sample
# clients (under Xvfb when there is no display).
cd "$(dirname "$0")"
dotnet build PrideMex/PrideMex.csproj -nologo -v q || exit 1
export MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled VALVIVO_CLIENTS="${VALVIVO_CLIENTS:-$PWD/stubs/VALVIVO11Com/clients.txt}"
if [ -n "${DISPLAY:-}" ]; then
  exec mono PrideMex/bin/Debug/net48/PrideMex.exe
else
  exec xvfb-run -a -s "-screen 0 1280x800x24" mono PrideMex/bin/Debug/net48/PrideMex.exe
fi

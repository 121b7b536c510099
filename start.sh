#!/bin/bash
# Builds, then starts the MediaPortal stand-in host (stubs/MediaPortal) with the plug-ins, their
# skin, a config folder and a copy of the sample calendar store, all under $RENMETIX_HOME
# (default ~/.renmetix). Commands are read from standard input; "quit" ends it.
set -e
cd "$(dirname "$0")"
if ! dpkg -s mono-complete xvfb xauth gcc >/dev/null 2>&1; then
  apt-get update -qq >&2
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth gcc >/dev/null
fi
dotnet build RENMETIX.slnx -nologo -v q >&2
home="${RENMETIX_HOME:-$HOME/.renmetix}"
mkdir -p "$home"
[ -f "$home/GoogleDataStore.xml" ] || cp stubs/GoogleData/GoogleDataStore.xml "$home/"
export GOOGLEDATA_STORE="$home/GoogleDataStore.xml" MONO_IOMAP=all
host=(mono bin/MediaPortalHost.exe --plugins bin --pattern "RENMETIX.MediaPortal*.dll" --skin bin/skin --config "$home/config")
if [ -n "$DISPLAY" ]; then exec "${host[@]}"; else exec xvfb-run -a "${host[@]}"; fi

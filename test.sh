#!/bin/bash
# Builds every part and runs the tests under Mono inside Xvfb; ends with "N passed, N failed".
set -e
cd "$(dirname "$0")"
if ! dpkg -s mono-complete xvfb xauth gcc >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth gcc >/dev/null
fi
dotnet build RENMETIX.slnx -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/RENMETIX.Tests.dll -noshadow 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" "$log" | tail -1)
rm -f "$log"
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
exit $rc

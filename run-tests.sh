#!/usr/bin/env bash
# Builds everything (the solution and the native stand-in) and runs all tests under Mono and Xvfb.
# Prints as its last line: N passed, N failed
set -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build PrideMex.sln -nologo -v q || exit 1
out=tests/bin/Debug/net48
xvfb-run -a mono "$out/xunit.console.exe" "$out/Tests.dll" -noshadow -parallel none "$@" | tee /tmp/xunit-run.log
rc=$?
total=$(grep -Eo 'Total: [0-9]+' /tmp/xunit-run.log | tail -1 | grep -Eo '[0-9]+')
failed=$(grep -Eo 'Failed: [0-9]+' /tmp/xunit-run.log | tail -1 | grep -Eo '[0-9]+')
skipped=$(grep -Eo 'Skipped: [0-9]+' /tmp/xunit-run.log | tail -1 | grep -Eo '[0-9]+')
errors=$(grep -Eo 'Errors: [0-9]+' /tmp/xunit-run.log | tail -1 | grep -Eo '[0-9]+')
echo "$(( ${total:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed"
[ "$rc" -eq 0 ] && [ -n "$total" ]

#!/usr/bin/env bash
# Builds the whole suite and runs every test; the last line is "N passed, N failed".
source "$(dirname "$0")/env.sh"
cd "$ROOT"
log=$(mktemp)
dotnet build BendShape.sln > "$log" 2>&1
build_rc=$?
if [ "$build_rc" -ne 0 ]; then tail -30 "$log"; echo "0 passed, 1 failed"; exit 1; fi
# The tests get a HOME of their own, so the user's registry key and BendShape folders stay as they were.
test_home=$(mktemp -d)
on_display env HOME="$test_home" DOTNET_CLI_HOME="$HOME" dotnet test BendShape.sln --no-build 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
count() { grep -oE "$1: +[0-9]+" "$log" | awk '{s+=$NF} END{print s+0}'; }
passed=$(count Passed); failed=$(count Failed)
[ "$rc" -ne 0 ] && [ "$failed" -eq 0 ] && failed=1
echo "$passed passed, $failed failed"
rm -rf "$test_home"
[ "$rc" -eq 0 ]

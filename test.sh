#!/usr/bin/env bash
# Builds everything, starts what the tests call, runs the tests under Mono and ends with 'N passed, N failed'.
set -uo pipefail
cd "$(dirname "$0")"
./build.sh || exit 1
export HR_FRESH_DB=1
./start.sh services || exit 1
export HR_FRESH_DB=
for p in brinebex epaski gardaria; do ./start.sh "$p" || exit 1; done
out=$(mktemp)
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Tests.dll -noshadow -parallel none 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
sum=$(grep -E 'Total: [0-9]+' "$out" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$sum")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$sum")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$sum")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$sum")
rm -f "$out"
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc

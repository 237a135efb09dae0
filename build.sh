#!/usr/bin/env bash
# ./build.sh          builds every project of Quadato.sln
# ./build.sh test     builds, then runs every tests/*.Tests assembly under Mono (Xvfb for the screens)
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Quadato.sln -nologo -v:q -clp:ErrorsOnly -m
[ "${1:-}" = "test" ] || exit 0

runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
dlls=()
# every test project that the solution holds
for proj in $(grep -o '"tests[\\/][^"]*\.Tests\.csproj"' Quadato.sln | tr -d '"' | tr '\\' /); do
  name="$(basename "$proj" .csproj)"
  dlls+=("$(dirname "$proj")/bin/Debug/$name.dll")
done
export MONO_IOMAP=all
# a fresh temp folder: the settings that an earlier run saved under the temp path are not read back
export TMPDIR="$(mktemp -d)"
log="$(mktemp)"
set +e
# one runner (and one X display) per assembly: under Mono a clipboard that a finished assembly's
# window still owns is never answered, and the next assembly that reads the clipboard waits for ever
rc=0
for dll in "${dlls[@]}"; do
  xvfb-run -a mono "$runner" "$dll" -noshadow -parallel none 2>&1 | tee -a "$log"
  [ "${PIPESTATUS[0]}" = 0 ] || rc=1
done
set -e
# The runner's summary: "Total: N, Errors: N, Failed: N, Skipped: N" per assembly.
python3 - "$log" <<'PY'
import re, sys
t = f = e = s = 0
for line in open(sys.argv[1], errors="replace"):
    m = re.search(r"Total:\s+(\d+),\s+Errors:\s+(\d+),\s+Failed:\s+(\d+),\s+Skipped:\s+(\d+)", line)
    if m and "GRAND TOTAL" not in line:
        t += int(m[1]); e += int(m[2]); f += int(m[3]); s += int(m[4])
print(f"{t - f - s} passed, {f + e} failed, {s} skipped")
PY
exit $rc

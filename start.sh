#!/usr/bin/env bash
# Starts the till: builds what is missing or out of date, creates the two databases from db/ on the
# first run, starts the SQL Server stand-in and the head-office stand-in on 127.0.0.1 (ports from the
# till's Set.Ini), runs POS.exe under Mono, and stops both stand-ins when the program ends.
# Data of the stand-ins is kept in $C8POS_DATA (default: .data/ beside this script).
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
cd "$root"
bin="$root/src/bin/Debug/net48"
sqldll="$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"
hqdll="$root/stubs/HeadOffice/bin/Debug/net10.0/HeadOffice.dll"
data="${C8POS_DATA:-$root/.data}"

# Build when an output is missing or a source file is newer than the till.
if [ ! -f "$bin/POS.exe" ] || [ ! -f "$sqldll" ] || [ ! -f "$hqdll" ] ||
   [ -n "$(find src stubs db -newer "$bin/POS.exe" -type f \( -name '*.cs' -o -name '*.csproj' -o -name '*.Ini' -o -name '*.resx' -o -name '*.config' -o -name '*.txt' \) \
          -not -path '*/bin/*' -not -path '*/obj/*' -print -quit)" ]; then
  echo "building..."
  dotnet build C8POS.slnx -nologo -v:q -clp:ErrorsOnly
fi
bash stubs/native/build.sh "$bin"   # the device stand-ins, mapped by <dllmap> in POS.exe.config

# [section] key from an INI file (CRLF tolerated).
ini() {
  sed 's/\r$//' "$1" | awk -F= -v s="[$2]" -v k="$3" '
    /^\[/ { in_s = ($0 == s); next }
    in_s && $1 == k { sub(/^[^=]*=/, ""); print; exit }'
}
sqlport="$(ini "$bin/Set.Ini" Local Port)"; sqlport="${sqlport:-14330}"
hqurl="$(ini "$bin/Set.Ini" Remote Server)"; hqurl="${hqurl:-http://127.0.0.1:6001}"
hqport="$(echo "$hqurl" | sed -n 's#^[a-z]*://[^:/]*:\([0-9]*\).*#\1#p')"; hqport="${hqport:-6001}"

pids=()
stop() {
  for p in "${pids[@]:-}"; do [ -n "$p" ] && kill "$p" 2>/dev/null || true; done
  for p in "${pids[@]:-}"; do [ -n "$p" ] && wait "$p" 2>/dev/null || true; done
}
trap stop EXIT
trap 'exit 130' INT TERM

# Starts "$@" in the background and waits for its "listening on" line.
start_server() {
  local name="$1" log="$2"; shift 2
  "$@" >"$log" 2>&1 &
  pids+=($!)
  for _ in $(seq 1 600); do
    grep -q "^listening on" "$log" && { echo "$name: $(grep -m1 '^listening on' "$log")"; return 0; }
    kill -0 "${pids[-1]}" 2>/dev/null || { echo "$name failed to start:"; cat "$log"; exit 1; }
    sleep 0.1
  done
  echo "$name did not start in time:"; cat "$log"; exit 1
}

mkdir -p "$data/sql" "$data/hq"
if [ ! -f "$data/sql/.created" ]; then
  echo "creating database C8POS..."
  dotnet "$sqldll" --port "$sqlport" --data "$data/sql" \
    --script C8POS db/C8POS.sql --script C8POS db/C8POS.seed.sql --exit
  touch "$data/sql/.created"
fi
start_server "SQL Server stand-in" "$data/sql.log" dotnet "$sqldll" --port "$sqlport" --data "$data/sql"

hqargs=()
[ -f "$data/hq/.created" ] || hqargs=(--script db/HQ.sql --script db/HQ.seed.sql)
start_server "head-office stand-in" "$data/hq.log" dotnet "$hqdll" --port "$hqport" --data "$data/hq" "${hqargs[@]}"
touch "$data/hq/.created"

mkdir -p "$bin/Data" "$bin/Temp"
cd "$bin"
set +e
MONO_IOMAP=all LANG=zh_CN.UTF-8 mono POS.exe "$@"
rc=$?
set -e
exit $rc

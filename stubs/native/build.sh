#!/usr/bin/env bash
# Builds the device stand-ins (one lib<name>.so per <name>.c here) into each folder given, where POS.exe's
# <dllmap> (src/App.config) finds them; a library is rebuilt when missing or older than its source.
set -euo pipefail
src="$(cd "$(dirname "$0")" && pwd)"
for dir in "$@"; do
  mkdir -p "$dir"
  for c in "$src"/*.c; do
    so="$dir/lib$(basename "$c" .c).so"
    [ "$so" -nt "$c" ] || gcc -shared -fPIC -O2 -o "$so" "$c"
  done
done

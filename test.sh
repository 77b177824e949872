#!/usr/bin/env bash
# Builds every project (the till, its stand-ins and the tests) and runs the tests under Mono and Xvfb.
# Ends with a line "N passed, N failed"; exits non-zero when the build or a test fails.
set -o pipefail
cd "$(dirname "$0")"
dotnet build C8POS.slnx -nologo -v:q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
bash stubs/native/build.sh src/bin/Debug/net48 tests/POS.Tests/bin/Debug/net48 || { echo "0 passed, 1 failed"; exit 1; }
# The runner's folder is the program's start-up folder under test (Set.Ini, Data\, Temp\, log\): use a copy
# inside this checkout so that runs of other checkouts don't share it.
rm -rf tests/POS.Tests/bin/runner && cp -r ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48 tests/POS.Tests/bin/runner
mkdir -p tests/POS.Tests/bin/runner/Data tests/POS.Tests/bin/runner/Temp   # as the till's output folder has them
cp -r tests/POS.Tests/bin/Debug/net48/Report tests/POS.Tests/bin/runner/      # the print layouts
runner=tests/POS.Tests/bin/runner/xunit.console.exe
export MONO_IOMAP=all LANG=zh_CN.UTF-8
out=$(mktemp)
timeout 1800 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/POS.Tests/bin/Debug/net48/POS.Tests.dll -noshadow -xml "$out" 2>&1
rc=$?
python3 - "$out" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().findall('assembly')
    total = sum(int(x.get('total', 0)) for x in a)
    failed = sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a)
    skipped = sum(int(x.get('skipped', 0)) for x in a)
except Exception:
    total, failed, skipped = 0, 1, 0
print("%d passed, %d failed" % (total - failed - skipped, failed))
PY
rm -f "$out"
exit $rc

#!/bin/bash
# Builds the solution and runs every test project under Xvfb, with the paths and culture of the
# run folder (README.md), then prints the total as "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all LANG=es_CL.UTF-8 DOTNET_CLI_UI_LANGUAGE=en DOTNET_NOLOGO=1
rm -rf TestResults
dotnet build contabilidad.slnx
status=0
xvfb-run -a dotnet test contabilidad.slnx --no-build --logger trx --results-directory TestResults || status=$?
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
passed = failed = 0
for f in glob.glob("TestResults/*.trx"):
    c = ET.parse(f).getroot().find(".//{*}Counters")
    passed += int(c.get("passed")); failed += int(c.get("failed"))
print(f"{passed} passed, {failed} failed")
PY
exit $status

#!/usr/bin/env bash
# Builds every part and runs all tests under Mono in a virtual display; prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build DRAMEVAN.slnx -nologo -v q -clp:ErrorsOnly || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
rm -f bin/test-results.xml
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/Renlaza.DRAMEVAN.Tests.dll -noshadow -parallel none -xml bin/test-results.xml
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("bin/test-results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $rc

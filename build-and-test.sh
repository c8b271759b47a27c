#!/usr/bin/env bash
# One command: installs what is missing (Debian packages), builds everything, starts the stand-ins and runs all tests.
# Prints "N passed, N failed" summed over both test runners; exits non-zero when the build breaks or a test fails.
set -uo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all
out=.ci/out; rm -rf "$out"; mkdir -p "$out"

need=()
for p in mono-complete xvfb xauth libgdiplus libgtk-3-0 python3-pyftpdlib openssh-server openssl gcc; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null || exit 1
fi

dotnet build Synenia.sln -c Release -v q -nologo -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }

bash stubs/start-all.sh

pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$pkgs/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
xvfb-run -a mono "$runner" tests/Synenia.Tests/bin/Release/net48/Synenia.Tests.dll -xml "$out/synenia.xml" -parallel none -noshadow
dotnet test tests/Formaty2.Tests/Formaty2.Tests.csproj -c Release --no-build --logger "trx;LogFileName=formaty2.trx" --results-directory "$out"

python3 - "$out" <<'PY'
import glob, sys, xml.etree.ElementTree as ET
out = sys.argv[1]; passed = failed = 0
for f in glob.glob(out + "/synenia.xml"):
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0)) + int(a.get("errors", 0))
for f in glob.glob(out + "/*.trx"):
    for c in ET.parse(f).getroot().iter("{http://microsoft.com/schemas/VisualStudio/TeamTest/2010}Counters"):
        passed += int(c.get("passed", 0)); failed += int(c.get("failed", 0)) + int(c.get("error", 0))
if not glob.glob(out + "/synenia.xml") or not glob.glob(out + "/*.trx"):
    failed += 1  # a runner that wrote no result broke
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY

#!/bin/bash
# Builds everything, starts the site on a fresh database (start.sh) and runs all tests through it.
set -e
cd "$(dirname "$0")"
./start.sh -d
trap './start.sh stop' EXIT
export WEBOA_URL=${WEBOA_URL:-http://127.0.0.1:${WEB_PORT:-8080}/}
dotnet build tests/WebOA.Tests -nologo -v q
PACKAGES=$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")
mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/WebOA.Tests/bin/WebOA.Tests.dll "$@"

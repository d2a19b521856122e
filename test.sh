#!/bin/bash
# Builds everything, starts the site on a fresh database (start.sh) and runs all tests through it.
set -e
cd "$(dirname "$0")"
./start.sh -d
trap './start.sh stop' EXIT
dotnet build tests/WebOA.Tests -nologo -v q
mono "$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe" tests/WebOA.Tests/bin/WebOA.Tests.dll "$@"

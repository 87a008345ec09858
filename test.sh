#!/bin/bash
# Builds every project, starts the site as start.sh does, runs the tests over HTTP under Mono and
# stops the site again.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
export SITE_PORT="${SITE_PORT:-8085}"
bash "$ROOT/start.sh"
trap 'bash "$ROOT/start.sh" stop' EXIT
dotnet build "$ROOT/tests/Welririx.Billing.Tests.csproj" -nologo -v quiet
for i in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$SITE_PORT/TaskManager.aspx" && break
    sleep 2
done
PACKAGES="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
mono "$PACKAGES/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    "$ROOT/tests/bin/Debug/net48/Welririx.Billing.Tests.dll"

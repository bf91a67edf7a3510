#!/bin/bash
# Installs what is missing (Mono, Xvfb), builds the library, the stubs, the example and the tests,
# and runs all tests under Mono with the stand-in server (stubs/standin) as their proxy.
set -eu
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
if ! command -v mono >/dev/null || ! command -v cert-sync >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update -qq </dev/null
    apt-get install -y -qq mono-complete xvfb xauth openssl </dev/null >/dev/null
fi
dotnet build examples/QQFightExample/QQFightExample.csproj </dev/null
dotnet build tests/QQFightClassLibrary.Tests.csproj </dev/null
bash stubs/standin/with-standin.sh tests/standin-data.json \
    xvfb-run -a dotnet test tests/QQFightClassLibrary.Tests.csproj --no-build "$@" </dev/null

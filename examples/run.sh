#!/bin/bash
# Builds the example and runs it against the stand-in server with the data and settings beside it.
# The settings' QiangGou time is set to 4 min 45 s ago, so its window opens and closes.
set -eu
cd "$(dirname "$0")/.."
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build examples/QQFightExample/QQFightExample.csproj -v q </dev/null >/dev/null
settings=$(mktemp)
trap 'rm -f "$settings"' EXIT
sed "s/@NOW@/$(date -d '-285 sec' '+%Y-%m-%d %H:%M:%S')/" examples/settings.xml > "$settings"
bash stubs/standin/with-standin.sh examples/standin-data.json \
    mono examples/QQFightExample/bin/Debug/net48/QQFightExample.exe 10001 secret "$settings"

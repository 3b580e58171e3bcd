#!/usr/bin/env bash
# Starts the records server stand-in on a loopback port, then the example pointed at it through http_proxy; the
# example reads this script's standard input. The port is RECORDS_PORT, 5080 by default.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${RECORDS_PORT:-5080}
dotnet build example/Example.csproj -v q --nologo >/dev/null
dotnet build stubs/RecordsServer/RecordsServer.csproj -v q --nologo >/dev/null
dotnet stubs/RecordsServer/bin/Debug/net10.0/RecordsServer.dll --urls "http://127.0.0.1:$port" &
server=$!
trap 'kill $server' EXIT
for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll

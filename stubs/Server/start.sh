#!/usr/bin/env bash
# Starts the server stand-in (port PORT, default 5080, with the sample pack) and the host pointed at it; the server stops when the host ends.
set -eu
cd "$(dirname "$0")/../.."
port=${PORT:-5080}
dotnet build stubs/Server -nologo -v q >&2
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --port "$port" </dev/null >&2 &
trap 'kill $!' EXIT
SERVER_URL=http://127.0.0.1:$port/ ASSETS_URL=http://127.0.0.1:$port/assets.zip dotnet run --project example -- "$@"

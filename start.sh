#!/usr/bin/env bash
# Starts the back-end stand-in and the app on the Android host stand-in's launcher, pointed at
# each other. The launcher reads the user's actions from standard input (see README); the codes
# the server "sends" by SMS or e-mail are printed here too. Options go to the launcher
# (--deny Location,Camera ...). LORVINO_PORT sets the server's port (default 5080).
set -euo pipefail
cd "$(dirname "$0")"
port=${LORVINO_PORT:-5080}
dotnet build stubs/Backend/LorviNo.Backend.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/Launcher/LorviNo.Launcher.csproj -nologo -v q -clp:ErrorsOnly
# A server already answering on the port (started alone, see README) is used as it is, so that the
# app can be restarted against the same server state (its log-ins are kept in memory).
if ! (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    dotnet stubs/Backend/bin/Debug/net10.0/LorviNo.Backend.dll --urls "http://127.0.0.1:$port" &
    backend=$!
    trap 'kill $backend 2>/dev/null' EXIT
fi
until (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
dotnet stubs/Launcher/bin/Debug/net10.0/LorviNo.Launcher.dll --api "http://127.0.0.1:$port" "$@"

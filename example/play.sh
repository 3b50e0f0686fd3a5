#!/usr/bin/env bash
# Starts the config stand-in on 127.0.0.1:8765, then the game; typed lines play the phone.
cd "$(dirname "$0")/.." || exit 1
python3 -m http.server --bind 127.0.0.1 8765 --directory stubs/server >/dev/null 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
dotnet run --project example -- "$@"

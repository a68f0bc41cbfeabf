#!/usr/bin/env bash
# Readies, for a run or the tests, what the project needs from stubs/ and sets the environment
# they run in. Source it from the project's root or from stubs/: . stubs/setup.sh
#  - STUB_OUT (stubs/out, not tracked): everything made here.
#  - XDG_CONFIG_HOME: Mono's certificate store (CurrentUser) and %AppData% for this run, so a
#    fresh test PKI replaces the last one (stubs/certs/make-certs.sh).
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export STUB_OUT=$root/stubs/out
export XDG_CONFIG_HOME=$STUB_OUT/config
rm -rf "$XDG_CONFIG_HOME/.mono"
mkdir -p "$XDG_CONFIG_HOME"
bash "$root/stubs/certs/make-certs.sh" "$STUB_OUT/pki"
pkill -f StandInServer.exe || true

#!/usr/bin/env bash
# The project's test command: readies the stand-ins (stubs/setup.sh), then builds and runs every
# test under Mono, in the pt-BR culture the code expects, with a virtual display for the Forms.
set -euo pipefail
cd "$(dirname "$0")/.."
. stubs/setup.sh
LANG=pt_BR.UTF-8 DOTNET_CLI_UI_LANGUAGE=en xvfb-run -a dotnet test Backend.sln "$@"

#!/usr/bin/env bash
# The start command: readies the stand-ins (stubs/setup.sh: the test certificates in the store,
# the token), builds, starts the stand-in back-end server in the background, then the monitor
# under Mono in the pt-BR culture, in stubs/out/monitor (where the code's Windows paths become
# file names). The monitor is a window: run it under xvfb-run -a where there is no display.
set -euo pipefail
cd "$(dirname "$0")/.."
. stubs/setup.sh
dotnet build Backend.sln -nologo -v q
mkdir -p "$STUB_OUT/server/documentos" "$STUB_OUT/monitor"
[ -f "$STUB_OUT/server/atributos.txt" ] || echo "12345678909;2.16.76.1.10.1;Advogado;2099-12-31" > "$STUB_OUT/server/atributos.txt"
mono stubs/server/bin/Debug/net48/StandInServer.exe "$STUB_OUT/server" "$STUB_OUT/pki" > "$STUB_OUT/server/server.log" 2>&1 &
trap 'kill $!' EXIT
echo "Certificate of the user (t=): $(openssl x509 -in "$STUB_OUT/pki/fulano.pem" -noout -fingerprint -sha1 | cut -d= -f2 | tr -d :)"
cd "$STUB_OUT/monitor"
LANG=pt_BR.UTF-8 mono "$OLDPWD/005_MonitorCNG/bin/Debug/net48/MonitorCNG.exe"

#!/usr/bin/env bash
# Readies, for a run or the tests, what the project needs from stubs/ and sets the environment
# they run in. Source it from the project's root or from stubs/: . stubs/setup.sh
#  - STUB_OUT (stubs/out, not tracked): everything made here.
#  - XDG_CONFIG_HOME: Mono's certificate store (CurrentUser) and %AppData% for this run, so a
#    fresh test PKI replaces the last one (stubs/certs/make-certs.sh).
#  - The token (a device): SoftHSM2 (SOFTHSM2_CONF), with a fresh token labelled Garnetix and
#    the user PIN $TOKEN_PIN, loaded as etpkcs11.dll from STUB_OUT/lib (LD_LIBRARY_PATH), where
#    stubs/PKCS11SW is built as PKCS11SW.dll.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export STUB_OUT=$root/stubs/out
export XDG_CONFIG_HOME=$STUB_OUT/config
rm -rf "$XDG_CONFIG_HOME/.mono"
mkdir -p "$XDG_CONFIG_HOME"
bash "$root/stubs/certs/make-certs.sh" "$STUB_OUT/pki"
export SOFTHSM2_CONF=$STUB_OUT/token/softhsm2.conf TOKEN_PIN=1234
rm -rf "$STUB_OUT/token"
mkdir -p "$STUB_OUT/token/tokens" "$STUB_OUT/lib"
printf 'directories.tokendir = %s\nobjectstore.backend = file\nlog.level = ERROR\n' "$STUB_OUT/token/tokens" > "$SOFTHSM2_CONF"
softhsm2-util --init-token --free --label Garnetix --pin "$TOKEN_PIN" --so-pin 12345678 >/dev/null
ln -sf /usr/lib/softhsm/libsofthsm2.so "$STUB_OUT/lib/etpkcs11.dll"
gcc -shared -fPIC -I/usr/include/softhsm -o "$STUB_OUT/lib/PKCS11SW.dll" "$root/stubs/PKCS11SW/pkcs11sw.c" -ldl
export LD_LIBRARY_PATH=$STUB_OUT/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}
pkill -f StandInServer.exe || true

#!/usr/bin/env bash
# Stand-in for the recording server: makes its TLS certificate (for localhost, 127.0.0.1 and this machine's
# host name, which ConfTool puts for a loopback host) once per machine, as a .pfx that Mono can read, and
# makes it trusted for Mono with cert-sync --user. A certificate made earlier without the host name is made again.
# cert-sync --user replaces the user's trusted list with the given one, so every run of this script
# syncs again (a later run of another certificate's sync would leave this one untrusted).
# Usage: make-cert.sh [DIR]   (default ~/.config/selraren-recording-server; writes server.pem, server.key, server.pfx)
set -euo pipefail
dir="${1:-$HOME/.config/selraren-recording-server}"
mkdir -p "$dir"
host="$(hostname)"
if [ ! -f "$dir/server.pfx" ] || ! openssl x509 -noout -ext subjectAltName -in "$dir/server.pem" 2>/dev/null | grep -q "DNS:$host\(,\|\$\)"; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1,DNS:$host" \
    -addext "basicConstraints=critical,CA:TRUE" \
    -keyout "$dir/server.key" -out "$dir/server.pem" 2>/dev/null
  openssl pkcs12 -export -in "$dir/server.pem" -inkey "$dir/server.key" -out "$dir/server.pfx" -passout pass: \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
fi
# twice: a certificate of the same subject trusted before shares its file name in Mono's store
cert-sync --user "$dir/server.pem" >/dev/null
cert-sync --user "$dir/server.pem" >/dev/null
echo "$dir/server.pfx"

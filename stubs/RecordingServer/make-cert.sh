#!/usr/bin/env bash
# Stand-in for the recording server: makes its TLS certificate for this run (localhost and 127.0.0.1),
# as a .pfx that Mono can read, and makes it trusted for Mono with cert-sync --user.
# Usage: make-cert.sh DIR   (writes DIR/server.pem, DIR/server.key, DIR/server.pfx; does nothing if they exist)
set -euo pipefail
dir="${1:?usage: make-cert.sh DIR}"
mkdir -p "$dir"
if [ ! -f "$dir/server.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1" \
    -addext "basicConstraints=critical,CA:TRUE" \
    -keyout "$dir/server.key" -out "$dir/server.pem" 2>/dev/null
  openssl pkcs12 -export -in "$dir/server.pem" -inkey "$dir/server.key" -out "$dir/server.pfx" -passout pass: \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
  # run twice: a certificate with the same subject left from an earlier run shares its file name in the store
  cert-sync --user "$dir/server.pem" >/dev/null
  cert-sync --user "$dir/server.pem" >/dev/null
fi

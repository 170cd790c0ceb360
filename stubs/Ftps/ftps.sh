#!/usr/bin/env bash
# The document server of the settings FTPSServer/FTPSBenutzer/FTPSPasswort (127.0.0.1:2121, teldatec/teldatec):
# Debian's pure-ftpd on 127.0.0.1:2121, TLS required, with the one user teldatec, whose files lie in DIR/dateien, and
# a self-made certificate for 127.0.0.1 that becomes the one certificate of Mono's user trust store (cert-sync --user;
# each certificate has a subject of its own, as that store keeps them by the subject's hash).
# Usage: ftps.sh DIR; prints the server's process id.
set -eu
d=$(mkdir -p "$1" && cd "$1" && pwd)
if [ ! -f "$d/ftps.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/O=TeldaTec Dokumente $(date +%s%N)/CN=127.0.0.1" -addext subjectAltName=IP:127.0.0.1 \
    -keyout "$d/key.pem" -out "$d/cert.pem" 2>/dev/null
  cat "$d/key.pem" "$d/cert.pem" > "$d/ftps.pem"
fi
cert-sync --user "$d/cert.pem" >/dev/null
mkdir -p "$d/dateien"
chown nobody:nogroup "$d/dateien"
# The user's password as a SHA-512 crypt hash (pure-pw's own hash takes seconds at each login).
if [ ! -f "$d/ftps.pdb" ]; then
  echo "teldatec:$(openssl passwd -6 teldatec):$(id -u nobody):$(id -g nobody)::$d/dateien/./::::::::::::" > "$d/ftps.passwd"
  pure-pw mkdb "$d/ftps.pdb" -f "$d/ftps.passwd"
fi
/usr/sbin/pure-ftpd -S 127.0.0.1,2121 -l "puredb:$d/ftps.pdb" -E -A -H -Y 3 -2 "$d/ftps.pem" -f none >"$d/ftps.out" 2>&1 &
echo $!
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null && break; sleep 0.2; done

#!/usr/bin/env bash
# Starts Debian's Firebird server (firebird3.0-server) on 127.0.0.1:3050 for Weldator_Abgleich, with a root of its own in
# DIR: its configuration, a security database whose SYSDBA has the password the program logs in with (masterkey) and
# the Weldator database (weldator.fdb, built from weldator.sql beside this script). Writes the program's ini
# (c:/Alrevan/RVS/Datei.ini below the working directory, as Mono reads "c://Alrevan//RVS//Datei.ini") with the
# database in [Weldator] Pfad and Pfadr. Usage: firebird.sh DIR; prints the server's process id.
set -eu
d=$(mkdir -p "$1" && cd "$1" && pwd)
here=$(cd "$(dirname "$0")" && pwd)
export FIREBIRD="$d" FIREBIRD_LOCK="$d/lock"
mkdir -p "$d/lock"
printf '%s\n' "SecurityDatabase = $d/security3.fdb" 'RemoteBindAddress = 127.0.0.1' > "$d/firebird.conf"
if [ ! -f "$d/security3.fdb" ]; then
  cp /var/lib/firebird/3.0/system/security3.fdb "$d/security3.fdb"
  echo "create or alter user SYSDBA password 'masterkey' using plugin Srp; commit;" | isql-fb -q -user SYSDBA "$d/security3.fdb" >/dev/null
fi
if [ ! -f "$d/weldator.fdb" ]; then
  { echo "create database '$d/weldator.fdb' user 'SYSDBA' default character set UTF8;"; cat "$here/weldator.sql"; echo "commit;"; } | isql-fb -q >/dev/null
fi
/usr/sbin/firebird >"$d/firebird.out" 2>&1 &
echo $!
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
ini="${2:-.}/c:/Alrevan/RVS"
mkdir -p "$ini"
printf '%s\n' '[Weldator]' "Pfad=$d/weldator.fdb" "Pfadr=$d/weldator.fdb" > "$ini/Datei.ini"

#!/usr/bin/env bash
# Stand-in for the till's receipt printer (a device): a CUPS server of its own on 127.0.0.1:631 with the queue
# "Bondrucker" on Debian's PDF printer (cups-pdf), which writes each printed receipt as a PDF file to ~/PDF of
# the printing user. Usage: bondrucker.sh DIR (its configuration and spool); prints the server's process id.
# Programs find it through CUPS_SERVER=127.0.0.1:631.
set -eu
d=$(mkdir -p "$1" && cd "$1" && pwd)
mkdir -p "$d/spool" "$d/cache" "$d/state" "$d/tmp"
chmod 755 "$d"
chmod 1777 "$d/tmp"
printf '%s\n' 'Listen 127.0.0.1:631' 'Browsing No' 'WebInterface No' 'DefaultAuthType None' \
  '<Location />' 'Order allow,deny' 'Allow all' '</Location>' \
  '<Policy default>' '<Limit All>' 'Order allow,deny' 'Allow all' '</Limit>' '</Policy>' > "$d/cupsd.conf"
printf '%s\n' "ServerRoot $d" "RequestRoot $d/spool" "CacheDir $d/cache" "StateDir $d/state" "TempDir $d/tmp" \
  "ErrorLog $d/error_log" "AccessLog $d/access_log" "PageLog $d/page_log" > "$d/cups-files.conf"
# The PDF printer names its files by job number: each server starts at a number of its own, so that the files of
# several servers on this machine (all writing to ~/PDF) don't overwrite each other.
[ -e "$d/cache/job.cache" ] || printf 'NextJobId %s\n' "$(( $$ * 1000 + RANDOM % 1000 ))" > "$d/cache/job.cache"
cupsd -f -c "$d/cupsd.conf" -s "$d/cups-files.conf" >/dev/null 2>&1 &
echo $!
for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/631) 2>/dev/null && break; sleep 0.2; done
lpadmin -h 127.0.0.1:631 -p Bondrucker -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -h 127.0.0.1:631 -d Bondrucker

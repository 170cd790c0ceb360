#!/usr/bin/env bash
# Starts TeldaTec: builds it, starts the SQL Server stand-in on 127.0.0.1:1433 with its databases in
# data/ and the SMTP stand-in on 127.0.0.1:2525, then the program under Mono (inside Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build TeldaTec.sln -nologo -v q
mkdir -p data
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStub.dll --port 1433 --schema TeldaTec.Db/database --data data &
pid=$!
# The mail server of the program's configuration: each mail it is sent is kept in data/mail.
dotnet stubs/Smtp/bin/Debug/net10.0/SmtpStub.dll --port 2525 --mail data/mail &
smtp=$!
# The SMS gateway of the settings (SMSServer http://127.0.0.1:8025/): each message it is sent is kept in data/sms.
dotnet stubs/Sms/bin/Debug/net10.0/SmsStub.dll --port 8025 --sms data/sms &
sms=$!
# The telephone system of the settings' dial link (Tel1s1 http://127.0.0.1:8030/anrufen?nummer=): each number it is asked to dial is kept in data/anrufe.
dotnet stubs/Telefon/bin/Debug/net10.0/TelefonStub.dll --port 8030 --anrufe data/anrufe &
telefon=$!
# The till's receipt printer (a PDF printer) and its signing and FinanzOnline services: stand-ins on this machine.
cups=$(bash stubs/Bondrucker/bondrucker.sh data/cups)
dotnet stubs/Rksv/bin/Debug/net10.0/RksvDienste.dll --port 8200 --data data/rksv &
rksv=$!
# The Weldator program's Firebird database, which Weldator_Abgleich reads: Debian's Firebird server on 127.0.0.1:3050.
firebird=$(bash stubs/Weldator/firebird.sh data/firebird)
# The document server of the settings (FTPSServer 127.0.0.1:2121): Debian's pure-ftpd with TLS, its files in data/ftps.
ftps=$(bash stubs/Ftps/ftps.sh data/ftps)
trap 'kill $pid $smtp $sms $telefon $cups $rksv $firebird $ftps 2>/dev/null || true' EXIT
for _ in $(seq 300); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
# The program reads and writes German dates and numbers, as on the Austrian Windows it was made for.
export MONO_IOMAP=all LANG=de_AT.UTF-8 CUPS_SERVER=127.0.0.1:631
# The user's temporary folder, which Windows gives the program as %tmp% (Export writes its CSV there).
export tmp=${TMPDIR:-/tmp}
program=TeldaTec.Win/bin/Debug/net48/TeldaTec.Win.exe
if [ -n "${DISPLAY:-}" ]; then mono "$program"; else xvfb-run -a mono "$program"; fi

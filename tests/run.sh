#!/usr/bin/env bash
# Builds the solution, starts the SQL Server, SMTP and SMS stand-ins on 127.0.0.1 and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build TeldaTec.sln -nologo -v q
# The program reads and writes German dates and numbers, as on the Austrian Windows it was made for.
export MONO_IOMAP=all LANG=de_AT.UTF-8 CUPS_SERVER=127.0.0.1:631
port=1433
data=$(mktemp -d)
# Mono keeps the settings that the program saves (user.config) and its registry in the user's data folder; a run
# starts from the defaults that the tests expect, not from what an earlier run saved there.
export XDG_DATA_HOME="$data/share" XDG_CONFIG_HOME="$data/config" MONO_REGISTRY_PATH="$data/registry"
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStub.dll --port "$port" --schema TeldaTec.Db/database --data "$data" &
pid=$!
# The SMTP stand-in of the tests' configuration keeps each mail in $TELDATEC_MAIL.
export TELDATEC_MAIL="$data/mail"
dotnet stubs/Smtp/bin/Debug/net10.0/SmtpStub.dll --port 2525 --mail "$TELDATEC_MAIL" &
smtp=$!
# The SMS gateway stand-in keeps each message in $TELDATEC_SMS.
export TELDATEC_SMS="$data/sms"
dotnet stubs/Sms/bin/Debug/net10.0/SmsStub.dll --port 8025 --sms "$TELDATEC_SMS" &
sms=$!
# The telephone stand-in keeps each number it is asked to dial in $TELDATEC_ANRUFE/anrufe.txt.
export TELDATEC_ANRUFE="$data/anrufe"
dotnet stubs/Telefon/bin/Debug/net10.0/TelefonStub.dll --port 8030 --anrufe "$TELDATEC_ANRUFE" &
telefon=$!
chmod 755 "$data"
cups=$(bash stubs/Bondrucker/bondrucker.sh "$data/cups")
dotnet stubs/Rksv/bin/Debug/net10.0/RksvDienste.dll --port 8200 --data "$data/rksv" &
rksv=$!
# The tests run in their output folder, where the program's ini points at the Weldator database.
firebird=$(bash stubs/Weldator/firebird.sh "$data/firebird" tests/TeldaTec.Tests/bin/Debug/net48)
# The document server of the settings (FTPSServer 127.0.0.1:2121) keeps its files in $TELDATEC_FTPS/dateien.
export TELDATEC_FTPS="$data/ftps"
ftps=$(bash stubs/Ftps/ftps.sh "$TELDATEC_FTPS")
# Firebird shuts down for a while after its signal and hangs if its lock folder goes first, holding the port of the next run.
# A server that has already ended makes kill fail, which must not fail the run (set -e holds in the trap too).
stop() { kill $pid $smtp $sms $telefon $cups $rksv $firebird $ftps 2>/dev/null || true; timeout 10 tail --pid=$firebird -f /dev/null || true; kill -9 $firebird 2>/dev/null || true; rm -rf "$data"; }
trap stop EXIT
for _ in $(seq 300); do (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break; sleep 0.2; done
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net4*/xunit.console.exe | tail -1)
# libgdiplus 6.1 now and then frees a font family twice when Mono's finalizer thread deletes a font ("double free",
# SIGABRT), whichever test runs; Mono's crash dumper could then hang. Without it Mono ends at once, and a run that it
# aborted so is repeated once, on fresh servers, as the tests expect an empty database.
export MONO_DEBUG=no-gdb-backtrace
rc=0
timeout 600 xvfb-run -a mono "$runner" tests/TeldaTec.Tests/bin/Debug/net48/TeldaTec.Tests.dll -parallel none "$@" || rc=$?
if [ "$rc" -eq 134 ] && [ -z "${TELDATEC_WIEDERHOLT:-}" ]; then
  echo "Mono aborted in libgdiplus; the tests run again" >&2
  trap - EXIT; stop
  TELDATEC_WIEDERHOLT=1 exec bash "$0" "$@"
fi
exit "$rc"

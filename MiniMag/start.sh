#!/usr/bin/env bash
# Start programu pod Mono: buduje go, gdy nie jest zbudowany, zakłada bazę ze schematu minimag.sql w miejscu,
# które wskazuje basePath.ini obok programu (gdy go nie ma: $MINIMAG_BAZA albo ~/MiniMAG/minimag.sdf), i uruchamia program.
set -e
cd "$(dirname "$0")/.."
bash .ci/install
exe=MiniMag/bin/Debug/net48/MiniMag.exe
[ -f "$exe" ] && [ -f "$(dirname "$exe")/serverWiFi.exe" ] || dotnet build MiniMag/MiniMag.csproj -nologo -v q
ini=$(dirname "$exe")/basePath.ini
[ -f "$ini" ] || echo "${MINIMAG_BAZA:-$HOME/MiniMAG/minimag.sdf}" > "$ini"
baza=$(head -1 "$ini")
if [ ! -f "$baza" ]; then mkdir -p "$(dirname "$baza")"; sqlite3 "$baza" < MiniMag/minimag.sql; fi
# Serwer terminali (zastępnik serverWiFi.exe obok programu) i jego baza terminal_pc.sdf w katalogu terminal obok bazy:
# klucze rejestru dir i DirServerWiFi, które czyta API_ServerTerm; rejestr Mono to pliki w ~/.mono/registry
term=$(cd "$(dirname "$baza")" && pwd)/terminal
mkdir -p "$term"
reg="$HOME/.mono/registry/CurrentUser/software/telnelix soft/telnelix kolektor"
mkdir -p "$reg"
printf '<values>\n<value name="dir" type="string">%s</value>\n<value name="DirServerWiFi" type="string">%s</value>\n</values>\n' \
  "$term" "$(cd "$(dirname "$exe")" && pwd)" > "$reg/values.xml"
export MONO_IOMAP=all LANG=pl_PL.UTF-8 LC_ALL=pl_PL.UTF-8
cd "$(dirname "$exe")"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a mono MiniMag.exe; else exec mono MiniMag.exe; fi

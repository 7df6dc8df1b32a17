#!/usr/bin/env bash
# Start programu pod Mono: buduje go, gdy nie jest zbudowany, zakłada bazę ze schematu minimag.sql w miejscu,
# które wskazuje basePath.ini obok programu (gdy go nie ma: $MINIMAG_BAZA albo ~/MiniMAG/minimag.sdf), i uruchamia program.
set -e
cd "$(dirname "$0")/.."
bash .ci/install
exe=002_MiniMag/bin/Debug/net48/MiniMag.exe
[ -f "$exe" ] || dotnet build 002_MiniMag/MiniMag.csproj -nologo -v q
ini=$(dirname "$exe")/basePath.ini
[ -f "$ini" ] || echo "${MINIMAG_BAZA:-$HOME/MiniMAG/minimag.sdf}" > "$ini"
baza=$(head -1 "$ini")
if [ ! -f "$baza" ]; then mkdir -p "$(dirname "$baza")"; sqlite3 "$baza" < 002_MiniMag/minimag.sql; fi
export MONO_IOMAP=all LANG=pl_PL.UTF-8 LC_ALL=pl_PL.UTF-8
cd "$(dirname "$exe")"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a mono MiniMag.exe; else exec mono MiniMag.exe; fi

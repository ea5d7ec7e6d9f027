#!/bin/bash
# Starts MobileServer (built into bin/ by `dotnet build Mobile.slnx`) under Xvfb with MONO_IOMAP=all.
#
#   scripts/run-server.sh [PROJECT_ROOT PROJECT [LANGUAGE]]
#
# With arguments it first writes bin/WelrozaMobile.ini: [Start] Directory=PROJECT_ROOT (absolute,
# ending in '/'), Project=PROJECT, Language (en-US or ko-KR), AutoRunWelrozaX=false. The project is
# PROJECT_ROOT/PROJECT/PROJECT.pml with PROJECT_ROOT/PROJECT/DATA/PROJECT.nml; example:
#   scripts/run-server.sh examples/MobileServer DEMO
# Without arguments the ini already in bin/ is used. DISPLAY set: runs on that display, else xvfb-run -a.
set -e
cd "$(dirname "$0")/.."
BIN="$PWD/bin"
[ -x "$BIN/MobileServer" ] && [ -f "$BIN/MobileServer.exe" ] || dotnet build Mobile.slnx
if [ $# -ge 2 ]; then
  printf '[Start]\nDirectory=%s/\nProject=%s\nLanguage=%s\nAutoRunWelrozaX=false\n' \
    "$(cd "$1" && pwd)" "$2" "${3:-en-US}" > "$BIN/WelrozaMobile.ini"
fi
export MONO_IOMAP=all
# bin/MobileServer is a copy of the mono runtime (see NSServer.csproj): the process is then
# named MobileServer, which the single-instance check and LogoForm rely on.
if [ -n "$DISPLAY" ]; then
  exec "$BIN/MobileServer" "$BIN/MobileServer.exe"
else
  exec xvfb-run -a "$BIN/MobileServer" "$BIN/MobileServer.exe"
fi

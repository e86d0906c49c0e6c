#!/usr/bin/env bash
# Starts what the programs and tests need: an X display (Xvfb) where none is set up, and the database.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
: "${DISPLAY:=:99}"
if ! xdpyinfo -display "$DISPLAY" >/dev/null 2>&1 && ! pgrep -f "Xvfb $DISPLAY" >/dev/null; then
  Xvfb "$DISPLAY" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  sleep 1
fi
if [ -x "$ROOT/tools/start-db.sh" ]; then "$ROOT/tools/start-db.sh"; fi
mkdir -p "${RALLATO_BUILD_DIR:-$ROOT}/bin/Data/"{Common,Cust}   # the settings' CommonPath; Cust: the procedure-button images
# the practice's data file with its default lists, only where there is none (the programs write into it)
[ -e "${RALLATO_BUILD_DIR:-$ROOT}/bin/Data/DTXDATA.INF" ] || cp "$ROOT/tools/DTXDATA.INF" "${RALLATO_BUILD_DIR:-$ROOT}/bin/Data/"
# the customer-information web service stand-in (stubs/CustomerInfoService), on this machine only
OUT="${RALLATO_BUILD_DIR:-$ROOT}"
if [ -f "$OUT/bin/CustomerInfoService.exe" ] && ! pgrep -f CustomerInfoService.exe >/dev/null; then
  (cd "$OUT/bin" && nohup mono CustomerInfoService.exe >/dev/null 2>&1 &)
fi
# the PDF printer, the default printer (Debian's cups with cups-pdf): each print job is written as a PDF
# file into ~/PDF of the user who prints; cupsd is started directly (no systemd needed)
if command -v cupsd >/dev/null; then
  for wait in 1 2 3 4 5; do
    lpstat -r 2>/dev/null | grep -q "scheduler is running" && break
    [ "$wait" = 1 ] && cupsd
    sleep 1
  done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
  lpstat -d 2>/dev/null | grep -q ": PDF$" || lpadmin -d PDF
fi

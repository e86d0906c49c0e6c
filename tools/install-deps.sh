#!/usr/bin/env bash
# Installs the Debian packages the build, the programs and the tests need, where they are missing.
set -euo pipefail
need=()
# cups with cups-pdf: the PDF printer (tools/start-services.sh); poppler-utils' pdftotext reads its files back
for pkg in mono-complete xvfb xauth gcc libc6-dev postgresql unixodbc odbc-postgresql cups printer-driver-cups-pdf poppler-utils; do
  dpkg -s "$pkg" >/dev/null 2>&1 || need+=("$pkg")
done
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -q >/dev/null
  apt-get install -y -q "${need[@]}" >/dev/null
fi
# the US locale the programs run in (tools/env.sh), for GTK
locale -a 2>/dev/null | grep -ix en_us.utf8 >/dev/null || localedef -i en_US -f UTF-8 en_US.UTF-8 2>/dev/null || true

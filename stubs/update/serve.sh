#!/usr/bin/env bash
# Update server stand-in for DalteLio: builds latest.json, studio_installer.exe and firmware.zip
# (holding FWUpdateChecker.exe) into a scratch folder and serves it on 127.0.0.1.
# Usage: stubs/update/serve.sh [port] [studio_version] [fw_version]
#   defaults: port 8731, studio_version 9.9.9, fw_version 9.9.9 (or $DALTELIO_FW_VERSION)
#   scratch folder: $DALTELIO_UPDATE_DIR, else ${TMPDIR:-/tmp}/daltelio-update
# Both programs are built from Installer.cs and append a line to $HOME/daltelio-update-ran.log.
set -euo pipefail

port="${1:-8731}"
studio_version="${2:-9.9.9}"
fw_version="${3:-${DALTELIO_FW_VERSION:-9.9.9}}"
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
out="${DALTELIO_UPDATE_DIR:-${TMPDIR:-/tmp}/daltelio-update}"
base="http://127.0.0.1:${port}"

mkdir -p "$out"
rm -f "$out/latest.json" "$out/studio_installer.exe" "$out/firmware.zip"

# compile the stub program under both names
work="$(mktemp -d)"
mcs -nologo -out:"$out/studio_installer.exe" "$here/Installer.cs"
mcs -nologo -out:"$work/FWUpdateChecker.exe" "$here/Installer.cs"
python3 -m zipfile -c "$out/firmware.zip" "$work/FWUpdateChecker.exe"
rm -rf "$work"

cat > "$out/latest.json" <<JSON
{
    "studio_version": "${studio_version}",
    "studio_link": "${base}/studio_installer.exe",
    "fw_version": "${fw_version}",
    "fw_link": "${base}/firmware.zip",
    "download_page": "${base}/"
}
JSON

echo "Serving $out at ${base}/ (studio ${studio_version}, fw ${fw_version})"
exec python3 -m http.server "$port" --bind 127.0.0.1 --directory "$out"

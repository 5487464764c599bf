#!/usr/bin/env bash
# Starts the program as its users run it: the replacement WMS server on port 1111 (App.config's
# default Host), the local FTP server for updates (folder ftp/upd, user u, password p, port 2121),
# and TorlaNix.exe under Mono. Without a DISPLAY it starts Xvfb on :5. ValriTro starts its update
# from the Activated event, which needs a window manager: openbox is started on the display, and
# ends at once where one already runs.
set -e
cd "$(dirname "$0")"
[ -f bin/TorlaNix.exe ] || dotnet build TorlaNix.sln
mkdir -p ftp/upd
export FONTCONFIG_FILE=$PWD/stubs/fonts/fonts.conf
if ! grep -qs '^ *[0-9]' /proc/asound/cards; then
    export ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$PWD/stubs/sound/asound.conf
fi
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
if [ -z "$DISPLAY" ]; then
    Xvfb :5 -screen 0 1024x768x24 & pids+=($!)
    export DISPLAY=:5
    sleep 1
fi
openbox >/dev/null 2>&1 & pids+=($!)
/usr/bin/python3 -m pyftpdlib -p 2121 -i 127.0.0.1 -d ftp -u u -P p >ftp.log 2>&1 & pids+=($!)
mono bin/WmsServer.exe 1111 >server.log 2>&1 & pids+=($!)
sleep 1
(cd bin && mono TorlaNix.exe) &
# The updater ends the program and starts it again, so wait while either of them runs.
sleep 2
while pgrep -f "TorlaNix.exe|ValriTro.exe" >/dev/null; do sleep 1; done

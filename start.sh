#!/usr/bin/env bash
# Builds the program and the service stand-in, starts the stand-in on 127.0.0.1 (port PORT, 8750 by
# default), points the program's settings at it and runs the program under Mono. Without a display
# it opens one (Xvfb with metacity) and says which, for screenshots and xdotool.
set -eu
cd "$(dirname "$0")"
port=${PORT:-8750}
dotnet build src/FaceRecognition.csproj -nologo -v quiet -clp:ErrorsOnly
dotnet build stubs/service/Service.csproj -nologo -v quiet -clp:ErrorsOnly
out=src/bin/Debug/net48
sed -i "s#value=\"https\?://[^\"/]*#value=\"http://127.0.0.1:$port#" "$out/FaceRecognition.exe.config"
pids=""
trap 'kill $pids 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
  displayfile=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1280x1024x24 3>"$displayfile" >/dev/null 2>&1 &
  pids="$pids $!"
  while [ ! -s "$displayfile" ]; do sleep 0.1; done
  export DISPLAY=":$(cat "$displayfile")"
  rm -f "$displayfile"
  metacity >/dev/null 2>&1 &
  pids="$pids $!"
  echo "display $DISPLAY"
fi
# Without a sound card, ALSA's null device takes the sounds (stubs/sound).
grep -qs '^ *[0-9]' /proc/asound/cards || export ALSA_CONFIG_PATH="$PWD/stubs/sound/asound.conf"
mono stubs/service/bin/Debug/net48/Service.exe "$port" &
pids="$pids $!"
cd "$out"
mono FaceRecognition.exe

#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono on a virtual
# display of their own. Arguments go to the xunit console runner (for example -method "*Sync*").
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/FaceRecognition.Tests.csproj -nologo -v quiet -clp:ErrorsOnly
out=tests/bin/Debug/net48
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp -r "$packages/xunit.runner.console/2.9.3/tools/net452/." "$out/"
# The windows open on a display of their own, with a window manager (metacity: it maximizes a
# fixed-size window, and lists a third state beside the two maximized ones, which Mono's x64 check
# of the maximized state needs).
displayfile=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x1024x24 3>"$displayfile" >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb 2>/dev/null; rm -f "$displayfile"' EXIT
while [ ! -s "$displayfile" ]; do sleep 0.1; done
export DISPLAY=":$(cat "$displayfile")"
metacity >/dev/null 2>&1 &
sleep 1
# Without a sound card, ALSA's null device takes the sounds (stubs/sound).
grep -qs '^ *[0-9]' /proc/asound/cards || export ALSA_CONFIG_PATH="$PWD/stubs/sound/asound.conf"
set +e
mono "$out/xunit.console.exe" "$out/FaceRecognition.Tests.dll" -noshadow "$@" | tee "$out/xunit.log"
status=${PIPESTATUS[0]}
# The closing line in the plain form: N passed, N failed.
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+/ {
  gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Errors:") e = $(i+1); if ($i == "Failed:") f = $(i+1); if ($i == "Skipped:") s = $(i+1) }
  printf "%d passed, %d failed, %d skipped\n", t - f - e - s, f + e, s }' "$out/xunit.log"
exit "$status"

#!/usr/bin/env bash
# Builds everything and runs the tests under Mono (Xvfb gives WinForms a display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RasterPrintStation.slnx -nologo -v q
run=tests/out/run
rm -rf "$run" && mkdir -p "$run"
cp -r bin/. "$run"/
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp -r "$pkgs"/xunit.runner.console/2.9.3/tools/net472/. "$run"/
cd "$run"
xvfb-run -a env MONO_IOMAP=all mono xunit.console.exe RpsTests.dll -noappdomain -parallel none "$@"

#!/usr/bin/env bash
# Builds every project and runs all tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PortUsageAnalyzer.slnx
cd tests/PortUsageAnalyzer.Tests/bin/Debug/net48
TZ=UTC MONO_IOMAP=all timeout 1200 xvfb-run -a mono xunit.console.exe PortUsageAnalyzer.Tests.dll -noappdomain -parallel none

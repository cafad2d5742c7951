#!/usr/bin/env bash
# Builds and runs all tests under Xvfb, starting the stand-in services before and stopping them after.
# The tests get a new user's settings folders, so the trial counter starts from zero.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all XDG_CONFIG_HOME="$(mktemp -d)" XDG_DATA_HOME="$(mktemp -d)"
bash stubs/services.sh start || exit 1
xvfb-run -a -s "-screen 0 1280x800x24" dotnet test tests/zenrilor.Tests/zenrilor.Tests.csproj
rc=$?
bash stubs/services.sh stop
exit $rc

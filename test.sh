#!/bin/bash
# Builds everything and runs the tests (the tests start the shop themselves on a scratch copy of the web root).
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
"$ROOT/build.sh"
dotnet test "$ROOT/tests/Shop.Tests/Shop.Tests.csproj" -nologo

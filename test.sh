#!/bin/bash
# Builds everything and runs the tests (the tests start the shop themselves on a scratch copy of the web root).
# Mono's web server now and then drops a request (a thread abort it fails to reset): tests that failed are run once more.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all
"$ROOT/build.sh"
P="$ROOT/tests/Shop.Tests/Shop.Tests.csproj"; R="$ROOT/tests/Shop.Tests/TestResults"
rm -rf "$R"
dotnet test "$P" -nologo --logger "trx;LogFileName=first.trx" && exit 0
failed=$(grep -o 'testName="[^"(]*[^"]*" [^>]*outcome="Failed"' "$R/first.trx" | sed -E 's/testName="([^"(]*).*/\1/' | sort -u)
[ -n "$failed" ] || exit 1
filter=$(echo "$failed" | sed 's/^/FullyQualifiedName~/' | paste -sd'|')
echo "Running the failed tests once more: $filter"
dotnet test "$P" -nologo --no-build --filter "$filter"

#!/usr/bin/env bash
# Builds UtcTester, runs it under Mono with a ProgId typed, and checks the console and the trace log.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src/UtcTester.csproj" -v q -nologo
work=$(mktemp -d)
cd "$work"
echo Test.Telescope | mono "$root/src/bin/Debug/net48/UtcTester.exe" > console.txt
for text in "Testing ProgId: Test.Telescope" "Exception: "
do
	for file in console.txt UtcTester.txt
	do
		grep -q "$text" $file || { echo "$file lacks '$text'"; echo "0 passed, 1 failed"; exit 1; }
	done
done
echo "1 passed, 0 failed"

#!/bin/bash
# Builds ParseConsole, runs it under Mono as a user does, and checks its two jobs.
cd "$(dirname "$0")"
[ -x .tools/pwsh ] || dotnet tool install PowerShell --version 7.6.10 --tool-path .tools >/dev/null || exit 1
dotnet build -nologo -v q >/dev/null || exit 1
exe=$PWD/bin/Debug/net48/ParseConsole.exe h=$(mktemp -d) p=0 f=0
check() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
mkdir "$h/w"
out=$(printf '"cwd=" + (Get-Location).Path\n$env:PATH\n' | HOME=$h HOMEPATH=$h/w PATH=$PWD/stubs:$PATH mono "$exe" 2>&1)
for n in parse parseconsole; do
  check "$n.exe registered" 'tr -d "\n" <"$h/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/app paths/$n.exe/values.xml" | grep -qF "name=\"\"type=\"string\">$exe<"'
done
check "welcome line" '[[ $out == *"Welcome to the Parse console."* ]]'
check "opens in HOMEPATH" '[[ $out == *"cwd=$h/w"* ]]'
check "own folder first on PATH" '[[ $out == *"${exe%/*};"* ]]'
rm -rf "$h"
echo "$p passed, $f failed"
[ $f = 0 ]

#!/bin/bash
# The start command here (Linux, Mono): builds GLToolbar, puts the stand-ins of stubs/ beside
# GLToolbar.exe and runs it under Mono with the arguments given (on Windows: GLToolbar.exe).
set -e
cd "$(dirname "$0")/.."
out=src/GLToolbar/bin/Debug/net48/
dotnet build -nologo -v q src/GLToolbar/GLToolbar.csproj >&2
dotnet build -nologo -v q stubs/System.Management/System.Management.csproj -o "$out" >&2
dotnet msbuild -nologo -v q stubs/stubs.targets -t:PanelPcStubs -p:OutDir="$PWD/$out" >&2
exec mono "$out/GLToolbar.exe" "$@"

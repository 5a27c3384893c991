#!/bin/bash
# Builds everything: the SQL Server stand-in, the stand-ins in stubs/, the site (into 001_lanvozaNET/src/bin) and RenvaZo.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
dotnet build -c Release "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q
dotnet build "$ROOT/001_lanvozaNET/lanvoza.NET.csproj" -nologo -v q
dotnet build "$ROOT/002_RenvaZo/RenvaZo.csproj" -nologo -v q

#!/usr/bin/env bash
# Builds every part, the stand-ins and the tests (and runs 001's example).
set -euo pipefail
cd "$(dirname "$0")"
stubs/jQuery/kopiuj.sh
dotnet build HR.sln -nologo -v q -clp:ErrorsOnly "$@"

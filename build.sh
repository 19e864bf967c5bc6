#!/usr/bin/env bash
# Builds SPM.Web into src/bin: installs Mono (whose GAC holds MVC 3) with apt-get when it is missing.
set -euo pipefail
cd "$(dirname "$0")"
need=()
[ -f /usr/lib/mono/gac/System.Web.Mvc/3.0.0.0__31bf3856ad364e35/System.Web.Mvc.dll ] || need+=(mono-complete)
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get install -y -q "${need[@]}" || { apt-get update -q && apt-get install -y -q "${need[@]}"; }
fi
dotnet build src/SPM.Web.csproj -nologo -v q

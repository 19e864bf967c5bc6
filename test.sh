#!/usr/bin/env bash
# Starts SPM.Web on a fresh database (start.sh), loads the tests' rows and runs the tests against the site.
set -euo pipefail
cd "$(dirname "$0")"
if command -v mariadb-admin >/dev/null; then
  mariadb-admin ping >/dev/null 2>&1 || /etc/init.d/mariadb start >/dev/null
  mariadb -e "DROP DATABASE IF EXISTS spm"
fi
bash start.sh
for f in tests/*.sql; do mariadb spm < "$f"; done
dotnet test tests/SPM.Web.Tests/SPM.Web.Tests.csproj -nologo

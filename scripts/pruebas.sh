#!/usr/bin/env bash
# The test command: builds the solution and runs the xunit tests under Mono, against a local PostgreSQL
# (scripts/iniciar_bd.sh) and, where there is no display, a virtual one (Xvfb :99).
set -euo pipefail
cd "$(dirname "$0")/.."
export "$(bash scripts/iniciar_bd.sh)"
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 1
fi
dotnet build Modulo_Localizacion.sln -nologo -v q
paquetes=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
timeout 1800 mono "$paquetes/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Modulo_Localizacion.Tests.dll -noshadow -xml /tmp/resultados_localizacion.xml "$@"
codigo=$?
python3 -c "import xml.etree.ElementTree as E; a=E.parse('/tmp/resultados_localizacion.xml').getroot().find('assembly'); print('%s passed, %s failed' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors'))))" || codigo=1
exit $codigo

#!/bin/bash
# Builds the solution, prepares the run folder (run/, git-ignored) from the files the project
# ships and starts one program there with Mono, as README.md says:
#   ./start.sh liquidacion
# The programs name Windows paths (C:\..., D:\...); under MONO_IOMAP=all they are read as the
# relative folders C:/ and D:/ of the run folder (c: is a link to C:).
set -euo pipefail
cd "$(dirname "$0")"
raiz=$PWD
export MONO_IOMAP=all LANG=es_CL.UTF-8
dotnet build contabilidad.slnx -nologo -v q >/dev/null
mkdir -p run/C: run/D:
[ -e run/c: ] || ln -s C: run/c:

# base: SQLite file made from a schema and a seed when absent
base() {
  mkdir -p "$(dirname "$1")"
  [ -f "$1" ] || cat "${@:2}" | sqlite3 "$1"
}

base run/D:/desarrollo/cliente/remu-base/remuneracion_prod2012.mdb drasario/sql/remuneracion.sql drasario/sql/ejemplo.sql
mkdir -p run/C:/remuneracion2012/logo
cp -n drasario/logo/*.bmp run/C:/remuneracion2012/logo/

mkdir -p run/C:/contabpro2010
cp -n GENERA_PDF/ejemplo/*.xml run/C:/contabpro2010/
# fenbebex's install folder, its admin database and the example company database
cp -n DataAccess/contabpro2010/* run/C:/contabpro2010/
base run/C:/contabpro2010/adm.mdb DataAccess/contabpro2010/admin.sql DataAccess/ejemplo/adm.sql
base run/C:/contabpro2010/andes.mdb DataAccess/contabpro2010/empresa.sql DataAccess/ejemplo/andes.sql
mkdir -p run/C:/PRUEBAS
cp -n DJ1887/prueba.xml run/

# Windows Forms programs: on the display there is, else under Xvfb
ventana() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }

cd run
case "${1:-}" in
  liquidacion) mono "$raiz/drasario/bin/Debug/net48/drasario.exe" ;;
  dj1887)
    mono "$raiz/DJ1887/bin/Debug/net48/DJ1887.exe"
    # The path is written with doubled backslashes (c:\\PRUEBAS\\excel.xlsx), which MONO_IOMAP
    # does not map: the file lands under that literal name and is moved to C:/PRUEBAS/.
    mv -f 'c:\\PRUEBAS\\excel.xlsx' C:/PRUEBAS/excel.xlsx ;;
  fenbebex) ventana mono "$raiz/DataAccess/bin/Debug/net48/fenbebex.exe" ;;
  centros) ventana mono "$raiz/ejemplos/centros/bin/Debug/net48/ejemplo_centros.exe" ;;
  balance) ventana mono "$raiz/GENERA_PDF/bin/Debug/net48/GENERA_PDF.exe" ;;
  *) echo "uso: ./start.sh liquidacion|dj1887|balance|fenbebex|centros"; exit 2 ;;
esac

#!/usr/bin/env bash
# Starts one program of the suite: start.sh BendShape | MaterialEdit [file.mwb_mat] | Viewer | Rhino document.txt
source "$(dirname "$0")/env.sh"
prog="$1"; shift
[ -n "$prog" ] || { echo "usage: $0 BendShape|MaterialEdit [file]|Viewer|Rhino document.txt"; exit 2; }
[ -e "$ROOT/BendShape/bin/Debug/net48/BendShape.exe" ] && [ -e "$ROOT/stubs/RhinoCommon/Host/bin/Debug/net48/RhinoHost.exe" ] || dotnet build "$ROOT/BendShape.sln" -v q || exit 1
args=(); for a in "$@"; do [ -e "$a" ] && a="$(realpath "$a")"; args+=("$a"); done
case "$prog" in
BendShape)
  # The Windows 10 host: Program.CheckExecOS reads ProductName from HKLM.
  reg="/etc/mono/registry/LocalMachine/software/microsoft/windows nt/currentversion"
  if ! grep -qs '"ProductName"' "$reg/values.xml"; then
    $SUDO mkdir -p "$reg"
    [ -e "$reg/values.xml" ] || echo '<values>
</values>' | $SUDO tee "$reg/values.xml" >/dev/null
    $SUDO sed -i 's|</values>|<value name="ProductName" type="string">Windows 10 Pro</value>\n</values>|' "$reg/values.xml"
  fi
  # The installer's part: the app folder with Config, Data and Doc.
  mkdir -p ~/BendShape/Config ~/BendShape/Data ~/BendShape/Doc
  cp -n "$ROOT/BendShape/Doc/"*.pdf ~/BendShape/Doc/
  cd "$ROOT/BendShape/bin/Debug/net48" && on_display mono BendShape.exe "${args[@]}" ;;
MaterialEdit)
  cd "$ROOT/MaterialEdit/bin/Debug/net48" && on_display mono MaterialEdit.exe "${args[@]}" ;;
Viewer)
  cd "$ROOT/BendShape/bin/Debug/net48/Graphics" && mono UniBendDraw.exe "${args[@]}" ;;
Rhino)
  # The Rhino stand-in host with the plug-in; commands and prompt answers come from standard input.
  cd "$ROOT/RhBend/bin/Debug/net48" && on_display mono "$ROOT/stubs/RhinoCommon/Host/bin/Debug/net48/RhinoHost.exe" RhBend.rhp "${args[@]}" ;;
*) echo "unknown program: $prog"; exit 2 ;;
esac

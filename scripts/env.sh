# Sourced by the build, test and start scripts: installs what is missing and sets the Mono environment.
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
SUDO=""; [ "$(id -u)" -ne 0 ] && SUDO="sudo"
need=""
command -v mono >/dev/null || need="$need mono-devel"
[ -e /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need="$need libmono-system-windows-forms4.0-cil"
command -v xvfb-run >/dev/null || need="$need xvfb"
command -v xauth >/dev/null || need="$need xauth"
command -v gcc >/dev/null || need="$need gcc"
fc-list 2>/dev/null | grep -qi ipa || need="$need fonts-ipafont-gothic"
/usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null || need="$need python3-pyftpdlib"
if [ -n "$need" ]; then
  $SUDO apt-get update -q && DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q $need || exit 1
fi
export MONO_IOMAP=all
# Runs a command on the display, or under Xvfb where there is none.
on_display() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1600x1000x24" "$@"; fi; }

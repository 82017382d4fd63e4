#!/usr/bin/env bash
# The start command (see README). It does here what the installer does on Windows: the config and
# logs folder, the Run key, and the service's entry, whose ImagePath is the stand-in service. Then
# it starts the built program under Mono on $DISPLAY, or under xvfb-run where there is none, in
# the exe's folder as a Windows shortcut starts in the install folder, so that the help file is
# found; help opens in xchm unless MONO_HELP_VIEWER names another viewer. Arguments pass through.
set -e
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/../src/bin/Debug/net48/VirtualVTapGUI.exe"
[ -f "$exe" ] || dotnet build "$here/../src"
mkdir -p "/usr/share/Dallevik/Virtual V-Tap/logs"
csharp -e "Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\").Close();
Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SYSTEM\\CurrentControlSet\\Services\\Virtual V-Tap\").SetValue(\"ImagePath\", \"$here/vvtap_service.py\");"
export MONO_IOMAP=all PATH="$here:$PATH" MONO_HELP_VIEWER="${MONO_HELP_VIEWER:-xchm}"
cd "$(dirname "$exe")"
if [ -n "$DISPLAY" ]; then
    exec mono "$exe" "$@"
fi
exec xvfb-run -a mono "$exe" "$@"

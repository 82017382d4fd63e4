#!/usr/bin/env bash
# The start command (see README). It does here what the installer does on Windows: the config and
# logs folder, the Run key, and the service's entry, whose ImagePath is the stand-in service. Then
# it starts the built program under Mono on $DISPLAY, or under xvfb-run where there is none.
# Arguments pass through to the program.
set -e
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/../src/bin/Debug/net48/VirtualVTapGUI.exe"
[ -f "$exe" ] || dotnet build "$here/../src"
mkdir -p "/usr/share/Dallevik/Virtual V-Tap/logs"
csharp -e "Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\").Close();
Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SYSTEM\\CurrentControlSet\\Services\\Virtual V-Tap\").SetValue(\"ImagePath\", \"$here/vvtap_service.py\");"
export MONO_IOMAP=all PATH="$here:$PATH"
if [ -n "$DISPLAY" ]; then
    exec mono "$exe" "$@"
fi
exec xvfb-run -a mono "$exe" "$@"

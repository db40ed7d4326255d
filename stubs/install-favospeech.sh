#!/usr/bin/env bash
# Stand-in for the product's installer, which is not here. It registers InstallFolder (HKLM) and
# UserPathRoot (HKCU) under SOFTWARE\DalleTia_Corp\KoryaV22\ProductInfo in Mono's registry, makes
# the template <InstallFolder>/DotNetModules/Favo.db from FavoSpeechLib's Favo.sql, and makes the
# user folders that FavoSpeech uses (its database folder and the folder of the speech WAV files).
# Usage: stubs/install-favospeech.sh [install folder] [user path root]
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
export FAVO_INSTALL="$(realpath -m "${1:-$HOME/KoryaV22}")"
export FAVO_USERROOT="$(realpath -m "${2:-$HOME/KoryaV22User}")"
appdata="$(csharp -e 'print(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));')"

mkdir -p "$FAVO_INSTALL/DotNetModules" "$FAVO_USERROOT/DalleTia_Corp/Korya2021/22.0" "$appdata/DalleTia_Corp/Korya2021"
rm -f "$FAVO_INSTALL/DotNetModules/Favo.db"
sqlite3 "$FAVO_INSTALL/DotNetModules/Favo.db" < "$root/FavoSpeechLib/DotNetModules/Favo.sql"
csharp -e '
var key = @"SOFTWARE\DalleTia_Corp\KoryaV22\ProductInfo";
Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).SetValue("InstallFolder", System.Environment.GetEnvironmentVariable("FAVO_INSTALL"));
Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key).SetValue("UserPathRoot", System.Environment.GetEnvironmentVariable("FAVO_USERROOT"));'
echo "installed: $FAVO_INSTALL (user data: $FAVO_USERROOT)"

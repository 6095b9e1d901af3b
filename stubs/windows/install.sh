#!/bin/bash
# Stand-in for the Windows host pieces that WindowsFontUtil reads (see README); run as root.
# Installs libshell32.so (SHGetFolderPath), the Japanese font aliases, and fills Mono's file
# registry key HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts from fc-list.
set -e
here=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -o /usr/lib/libshell32.so "$here/shell32.c"
cp "$here/fonts.conf" /etc/fonts/conf.d/50-windows-japanese.conf
fc-cache -f >/dev/null
key="/etc/mono/registry/LocalMachine/software/microsoft/windows nt/currentversion/fonts"
mkdir -p "$key"
{
  echo "<values>"
  # One value a family, its regular style where there is one.
  fc-list --format='%{family[0]}\t%{style[0]}\t%{file}\n' | grep -E '\.(ttf|otf|ttc)$' |
    awk -F'\t' '{print $1 "\t" ($2 ~ /^(Regular|Book|Roman)$/ ? 0 : 1) "\t" $3}' | sort -t$'\t' -k1,1 -k2,2n |
    awk -F'\t' '!seen[$1]++ {print $1 "\t" $3}' |
    # As on Windows, the value names the file relative to the fonts folder (SHGetFolderPath's answer).
    sed -e 's|\t/usr/share/fonts/|\t|' -e 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g; s/"/\&quot;/g' \
        -e 's|^\(.*\)\t\(.*\)$|<value name="\1 (TrueType)" type="string">\2</value>|'
  echo "</values>"
} > "$key/values.xml"

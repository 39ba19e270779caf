#!/bin/sh
# Schlichter Stand-in für XAMPPs apache_start.bat (XAMPP gibt es auf diesen Rechnern nicht):
# startet einen statischen Webserver auf 127.0.0.1:8080, der den Ordner htdocs neben diesem
# Skript ausliefert. Der Server läuft im Hintergrund, das Skript kehrt sofort zurück; seine PID
# steht in apache.pid neben dem Skript. Läuft er schon, wird kein zweiter gestartet.
dir=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$dir/htdocs"
if [ -f "$dir/apache.pid" ] && kill -0 "$(cat "$dir/apache.pid")" 2>/dev/null; then
    exit 0
fi
cd "$dir/htdocs" || exit 1
python3 -m http.server 8080 --bind 127.0.0.1 </dev/null >/dev/null 2>&1 &
echo $! > "$dir/apache.pid"

#!/bin/sh
# Schlichter Stand-in für XAMPPs apache_stop.bat (XAMPP gibt es auf diesen Rechnern nicht):
# beendet den Webserver, den apache_start.bat gestartet hat, über die PID in apache.pid.
dir=$(cd "$(dirname "$0")" && pwd)
if [ -f "$dir/apache.pid" ]; then
    kill "$(cat "$dir/apache.pid")" 2>/dev/null
    rm -f "$dir/apache.pid"
fi
exit 0

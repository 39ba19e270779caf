#!/usr/bin/env python3
# Stand-in for the licence server (Lizenz Server) that Registrierung asks for the stored key.
# It is not the real licence server: it refuses every request with
#   {"success": false, "data": "Lizenz ungültig"}
# and logs each request (time, path with query) to stdout and to a log file.
# It grants no licence, whatever it is asked.
#
# Start: python3 stubs/lizenzserver.py [port] [logdatei]
#   port     default 8089 (the default of the LizenzServer setting, http://localhost:8089/)
#   logdatei default lizenzserver.log beside this file
import json
import os
import sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
LOGDATEI = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "lizenzserver.log")
ANTWORT = json.dumps({"success": False, "data": "Lizenz ungültig"}, ensure_ascii=False).encode("utf-8")


def protokoll(zeile):
    print(zeile, flush=True)
    with open(LOGDATEI, "a", encoding="utf-8") as datei:
        datei.write(zeile + "\n")


class Ablehnung(BaseHTTPRequestHandler):
    def do_GET(self):
        protokoll("%s GET %s" % (datetime.now().isoformat(timespec="seconds"), self.path))
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(ANTWORT)))
        self.end_headers()
        self.wfile.write(ANTWORT)

    def log_message(self, format, *args):
        # Eigenes Protokoll statt der Standardausgabe von http.server
        pass


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", PORT), Ablehnung)
    protokoll("Lizenz Server Stand-in auf http://127.0.0.1:%d/ (lehnt jede Lizenz ab), Log: %s" % (PORT, LOGDATEI))
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass

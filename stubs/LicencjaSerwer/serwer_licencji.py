#!/usr/bin/env python3
# Zastępczy serwer licencji dla MiniMag (stand-in, nie prawdziwy serwer): na każde zapytanie
# (np. GET /licencje/DajLicencje/1/<NIP>/ z Licencja.btOnline_Click) odpowiada odmową w kształcie
# JSON, którego oczekuje program: {"ak": "", "err": 1} (err 1 = brak licencji na ten NIP).
# Żadnego klucza nie wydaje. Program łączy się z adresem z serwerLicencji.ini obok MiniMag.exe,
# domyślnie http://127.0.0.1:10012.  Start:  python3 serwer_licencji.py [port]
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Odmowa(BaseHTTPRequestHandler):
    def odpowiedz(self):
        tresc = b'{"ak": "", "err": 1}'
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(tresc)))
        self.end_headers()
        self.wfile.write(tresc)

    do_GET = do_POST = odpowiedz


port = int(sys.argv[1]) if len(sys.argv) > 1 else 10012
HTTPServer(("127.0.0.1", port), Odmowa).serve_forever()

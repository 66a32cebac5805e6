#!/usr/bin/env python3
"""Stand-in for the licence server and the distribution server, on loopback.

Licence server: every POST (the licence dialog's email check) is refused with 403; it holds no licence.
Distribution server: GET /install/NAME serves the file NAME from the folder given, the built setup stand-in.

Usage: python3 stubs/servidor.py PORT FOLDER
"""
import os
import sys
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit


class Servidor(SimpleHTTPRequestHandler):
    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.send_error(403, "License not validated")

    def translate_path(self, path):
        caminho = urlsplit(path).path
        if not caminho.startswith("/install/"):
            return ""
        return os.path.join(sys.argv[2], os.path.basename(caminho))


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Servidor).serve_forever()

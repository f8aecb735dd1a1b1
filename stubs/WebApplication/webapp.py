#!/usr/bin/env python3
# Stand-in for the web application (not the real service): answers the map's session request, a form POST of
# applicationId and securityToken, on the loopback port given on the command line. It refuses (403) a request
# whose applicationId or securityToken is empty and grants the rest a new session id (200).
import sys
import uuid
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs


class SessionHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        form = parse_qs(self.rfile.read(length).decode("utf-8"))
        if form.get("applicationId", [""])[0] and form.get("securityToken", [""])[0]:
            self.send_response(200)
            body = str(uuid.uuid4()).encode()
        else:
            self.send_response(403)
            body = b"Session refused"
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("127.0.0.1", int(sys.argv[1])), SessionHandler)
print("listening on port", server.server_port, flush=True)
server.serve_forever()

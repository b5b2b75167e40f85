# Stand-in for Google's reCAPTCHA siteverify service on 127.0.0.1:8081: success only for the secret it was started with and a token.
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse


class Verify(BaseHTTPRequestHandler):
    def do_POST(self):
        query = parse_qs(urlparse(self.path).query)
        self.send_response(200)
        self.end_headers()
        self.wfile.write(json.dumps({"success": query.get("secret") == [sys.argv[1]] and "response" in query}).encode())


HTTPServer(("127.0.0.1", 8081), Verify).serve_forever()

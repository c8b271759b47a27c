#!/usr/bin/env python3
"""Stand-in for the Formaty2 licence server (Synenia.SoftwareManager's online licence check).

It refuses every licence: POST <url>v2/status {"licenceId": ...} answers "Revoked", and
POST <url>v1/licence/find {"hid": ..., "product": ...} answers 404 (no licence for this machine).
It keeps what it was asked (ids checked, machines that asked for a licence) and shows it at
GET /requests. Listens on 127.0.0.1 only (port from argv[1], default 18015).
"""
import json
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

lock = threading.Lock()
state = {"status": {}, "find": []}


class Handler(BaseHTTPRequestHandler):
    def _answer(self, code, body):
        data = json.dumps(body).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        try:
            request = json.loads(self.rfile.read(length) or b"{}")
        except ValueError:
            return self._answer(400, "Invalid request")
        if self.path.endswith("/v2/status"):
            licence_id = str(request.get("licenceId", ""))
            with lock:
                state["status"][licence_id] = state["status"].get(licence_id, 0) + 1
            return self._answer(200, "Revoked")
        if self.path.endswith("/v1/licence/find"):
            with lock:
                state["find"].append({"hid": request.get("hid"), "product": request.get("product")})
            return self._answer(404, "No licence for this hardware id")
        return self._answer(404, "Not found")

    def do_GET(self):
        if self.path == "/requests":
            with lock:
                return self._answer(200, state)
        return self._answer(404, "Not found")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.log_date_time_string(), fmt % args))
        sys.stderr.flush()


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 18015
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()

#!/usr/bin/env python3
"""Stand-in for the progress web service that the driver program (022, `--listener webservice
--listenerargs URL`) posts its TransmissionProgress XML to.

POST any path: the XML body is kept, per run GUID (the <GUID> element), in arrival order; answers 200.
GET /runs            -> JSON {guid: number of posts}
GET /runs/<guid>     -> JSON list of the posts of that run, each {"progress", "deviceStatus", "body"}
GET /last            -> the body of the last post (application/xml), 404 when none yet
Listens on 127.0.0.1:$PROGRESS_LISTENER_PORT (default 18090).
"""
import json, os, threading, xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

RUNS, LOCK = {}, threading.Lock()
LAST = [None]


def text(root, name):
    node = root.find(".//{*}" + name)
    if node is None:
        node = root.find(".//" + name)
    return None if node is None else node.text


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8-sig")
        try:
            root = ET.fromstring(body)
        except ET.ParseError:
            return self.reply(400, "text/plain", b"not XML")
        post = {"progress": text(root, "Progress"), "deviceStatus": text(root, "DeviceStatus"), "body": body}
        with LOCK:
            RUNS.setdefault(text(root, "GUID") or "", []).append(post)
            LAST[0] = body
        self.reply(200, "text/plain", b"OK")

    def do_GET(self):
        with LOCK:
            if self.path == "/runs":
                return self.reply(200, "application/json", json.dumps({g: len(p) for g, p in RUNS.items()}).encode())
            if self.path.startswith("/runs/"):
                posts = RUNS.get(self.path[len("/runs/"):])
                if posts is None:
                    return self.reply(404, "text/plain", b"no such run")
                return self.reply(200, "application/json", json.dumps(posts).encode())
            if self.path == "/last":
                if LAST[0] is None:
                    return self.reply(404, "text/plain", b"nothing posted yet")
                return self.reply(200, "application/xml", LAST[0].encode())
        self.reply(404, "text/plain", b"unknown path")

    def reply(self, code, ctype, data):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        print(self.address_string(), fmt % args, flush=True)


if __name__ == "__main__":
    port = int(os.environ.get("PROGRESS_LISTENER_PORT", "18090"))
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print(f"progress listener on 127.0.0.1:{port}", flush=True)
    server.serve_forever()

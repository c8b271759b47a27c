#!/usr/bin/env python3
"""Stands in for the internal parcel-exchange REST service ("poczta wewnętrzna") that EvriZo's
PocztaWewnetrzna_* methods call through PWRESTMetody / PWRESTClient.

POST /token {username,password,grant_type:"password"} gives {"Result":{"access_token":...}} to a known
user; every api/Exchange call needs "Authorization: Bearer <token>". Keeps the shipments: AddNewShipment
stores one and gives it a code, GetShippingNotification?csk= lists those addressed to a point,
GetShippingDetails?code= returns one, SetShippingStatus changes its status / damage flag.
Usage: pw_rest.py [host] [port]   (default 127.0.0.1 18083)
"""
import sys, json, secrets, threading, itertools
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlparse, parse_qs

USERS = {"punkt01": "haslo01"}
TOKENS = set()
SHIPMENTS = {}
LOCK = threading.Lock()
SEQ = itertools.count(1)
FIELDS = ["idExternal", "cskShipper", "cskRecipient", "shippingTypeSymbol", "content", "remarks",
          "reusableContainerCode", "sealPrimary", "sealSecondary"]


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, obj):
        out = json.dumps(obj).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def authorized(self):
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Bearer ") and auth[7:] in TOKENS:
            return True
        self.reply(401, {"message": "Authorization has been denied for this request."})
        return False

    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if not self.authorized():
            return
        with LOCK:
            if url.path == "/api/Exchange/GetShippingNotification":
                return self.reply(200, [s for s in SHIPMENTS.values() if s["cskRecipient"] == q.get("csk")])
            if url.path == "/api/Exchange/GetShippingDetails":
                s = SHIPMENTS.get(q.get("code", ""))
                return self.reply(200, s) if s else self.reply(404, {"message": "Shipment %s not found" % q.get("code", "")})
        self.reply(404, {"message": "No resource " + url.path})

    def do_POST(self):
        body = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        path = urlparse(self.path).path
        if path == "/token":
            if body.get("grant_type") != "password" or USERS.get(body.get("username")) != body.get("password"):
                return self.reply(400, {"error": "invalid_grant", "error_description": "The user name or password is incorrect."})
            token = secrets.token_hex(16)
            TOKENS.add(token)
            return self.reply(200, {"Result": {"access_token": token, "token_type": "bearer"}})
        if not self.authorized():
            return
        with LOCK:
            if path == "/api/Exchange/AddNewShipment":
                if not body.get("cskShipper") or not body.get("cskRecipient"):
                    return self.reply(400, {"message": "cskShipper and cskRecipient are required"})
                code = "PW%08d" % next(SEQ)
                s = {k: body.get(k) for k in FIELDS}
                s.update({"code": code, "status": 1, "isDamaged": False})
                SHIPMENTS[code] = s
                return self.reply(200, {"code": code, "idExternal": s["idExternal"], "status": s["status"]})
            if path == "/api/Exchange/SetShippingStatus":
                s = SHIPMENTS.get(body.get("code") or "")
                if s is None:
                    return self.reply(404, {"message": "Shipment %s not found" % body.get("code")})
                if body.get("csk") and body.get("csk") != s["cskRecipient"]:
                    return self.reply(400, {"message": "Shipment %s is not addressed to %s" % (s["code"], body.get("csk"))})
                s["status"] = int(body.get("status", s["status"]))
                s["isDamaged"] = bool(body.get("isDamaged"))
                return self.reply(200, s)
        self.reply(404, {"message": "No resource " + path})

    def log_message(self, fmt, *args):
        sys.stderr.write("pw-rest: " + fmt % args + "\n")


if __name__ == "__main__":
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18083
    ThreadingHTTPServer((host, port), Handler).serve_forever()

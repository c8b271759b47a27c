#!/usr/bin/env python3
"""Stands in for the courier's GService (WCF, BasicHttpBinding over HTTPS, SOAP 1.1) that EvriZo's
GService_WS_WykonajMetode calls through EvriZo.GeisServiceReference.GServiceClient.

Keeps pickups per day and the orders/exports it is given: CreatePickUp answers "0000" for a new pickup
of a day and "3000" when that day already has one; InsertOrder / InsertExport give each shipment a pack
number; GetLabel returns a small PDF per known pack number; GetPickupList a PDF listing the pack numbers
of a day; IsHealthy answers "0000". A wrong ApiKey in the header or an unknown pack number is answered
with an error code and no ResponseObject.
Usage: gservice_soap.py host port certfile keyfile
"""
import sys, base64, ssl, threading, itertools, xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from xml.sax.saxutils import escape

DC = "http://schemas.datacontract.org/2004/07/GService.Manager"
API_KEYS = {"G-API-KEY"}
PICKUPS = {}      # day -> pickup number
PACKS = {}        # pack number -> {"day":..., "kind":..., "reference":..., "city":...}
LOCK = threading.Lock()
SEQ = itertools.count(1)


def local(tag):
    return tag.split('}')[-1]


def child(el, name):
    if el is None:
        return None
    for c in el:
        if local(c.tag) == name:
            return c
    return None


def text(el, name):
    c = child(el, name)
    return c.text if c is not None and c.text else ""


def pdf(title):
    return base64.b64encode(("%%PDF-1.4\n%% GService %s\n%%%%EOF\n" % title).encode("utf-8")).decode("ascii")


def result(code, message, obj=None):
    # members in alphabetical order, as the data contract serializer reads them
    return ("<a:ErrorCode>%s</a:ErrorCode><a:ErrorMessage>%s</a:ErrorMessage>%s<a:Status>%s</a:Status>"
            % (code, escape(message), "" if obj is None else "<a:ResponseObject>%s</a:ResponseObject>" % obj, "Ok" if obj is not None or code == "0000" else "Error"))


def handle(op, req):
    if op == "IsHealthy":
        return result("0000", "")
    header = child(req, "Header")
    if text(header, "ApiKey") not in API_KEYS:
        return result("1001", "Nieprawidłowy klucz API")
    ro = child(req, "RequestObject")
    with LOCK:
        if op == "CreatePickUp":
            day = text(ro, "PickUpDate")[:10]
            if day in PICKUPS:
                return result("3000", "Svoz na ten den jiz existuje", "<a:PickUpDate>%sT00:00:00</a:PickUpDate><a:PickUpNumber>%s</a:PickUpNumber>" % (day, PICKUPS[day]))
            PICKUPS[day] = "PU%06d" % next(SEQ)
            return result("0000", "", "<a:PickUpDate>%sT00:00:00</a:PickUpDate><a:PickUpNumber>%s</a:PickUpNumber>" % (day, PICKUPS[day]))
        if op in ("InsertOrder", "InsertExport"):
            pack = "G%010d" % next(SEQ)
            burst = "B%06d" % next(SEQ)
            PACKS[pack] = {"day": text(ro, "PickUpDate")[:10], "kind": op, "reference": text(ro, "Reference"),
                           "city": text(child(ro, "DeliveryAddress"), "City")}
            return result("0000", "", "<a:BurstId>%s</a:BurstId><a:MergedPackNumbers/><a:PackNumber>%s</a:PackNumber>" % (burst, pack))
        if op == "GetLabel":
            packs = [c.text or "" for c in (child(ro, "PackNumbers") or [])]
            unknown = [p for p in packs if p not in PACKS]
            if not packs or unknown:
                return result("2001", "Nieznany numer paczki: %s" % ", ".join(unknown))
            data = "".join("<a:LabelData><a:Data>%s</a:Data><a:PackNumber>%s</a:PackNumber></a:LabelData>"
                           % (pdf("label %s %s %s" % (p, PACKS[p]["reference"], PACKS[p]["city"])), p) for p in packs)
            return result("0000", "", "<a:LabelData>%s</a:LabelData>" % data)
        if op == "GetPickupList":
            day = text(ro, "PickUpDate")[:10]
            packs = sorted(p for p, v in PACKS.items() if v["day"] == day)
            if not packs:
                return result("2002", "Brak przesyłek w dniu %s" % day)
            return result("0000", "", "<a:PickupListData>%s</a:PickupListData>" % pdf("pickup list %s: %s" % (day, " ".join(packs))))
    return result("9999", "Nieznana operacja " + op)


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        body = list(child(ET.fromstring(data), "Body"))[0]
        op = local(body.tag)
        inner = handle(op, child(body, "request"))
        out = ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><%sResponse xmlns="http://tempuri.org/">'
               '<%sResult xmlns:a="%s" xmlns:i="http://www.w3.org/2001/XMLSchema-instance">%s</%sResult></%sResponse></s:Body></s:Envelope>'
               % (op, op, DC, inner, op, op)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        sys.stderr.write("gservice: " + fmt % args + "\n")


if __name__ == "__main__":
    host, port, cert, key = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4]
    server = ThreadingHTTPServer((host, port), Handler)
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(cert, key)
    server.socket = ctx.wrap_socket(server.socket, server_side=True)
    server.serve_forever()

#!/usr/bin/env python3
"""Stands in for the loyalty (Payback) POS SOAP 1.1 service that EvriZo's Payback_WykonajMetode calls
(proxy EvriZo.PaybackWS.PosServicesSoapBinding, document/literal, namespace urn:payback-pos-services).

Keeps card balances and vouchers in memory: createVoucher reserves nothing, useVoucher takes the points
from the card, reverseVoucherRedemption gives them back once per voucher. A request for a card, voucher
or partner terminal it does not know ends in a SOAP fault.
Usage: payback_soap.py [host] [port]   (default 127.0.0.1 18082)
"""
import sys, threading, itertools, xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from xml.sax.saxutils import escape

NS = "urn:payback-pos-services"
TERMINAL_KEYS = {"TK-0001"}
CARDS = {"3083012345678901": {"available": 1500, "total": 2300}, "3083012345678902": {"available": 40, "total": 40}}
VOUCHERS = {}
RECEIPTS = set()
LOCK = threading.Lock()
SEQ = itertools.count(1)


class Fault(Exception):
    pass


def local(tag):
    return tag.split('}')[-1]


def kids(el):
    return {local(c.tag): c for c in el}


def text(el, name, default=""):
    c = kids(el).get(name)
    return c.text if c is not None and c.text is not None else default


def check_partner(req):
    p = kids(req).get("partner")
    if p is None or text(p, "terminalKey") not in TERMINAL_KEYS:
        raise Fault("Unknown partner terminal")


def card(number):
    if number not in CARDS:
        raise Fault("Card %s not found" % number)
    return CARDS[number]


def xml(tag, fields):
    return "<%s xmlns=\"%s\">%s</%s>" % (tag, NS, "".join("<%s>%s</%s>" % (k, escape(str(v)), k) for k, v in fields), tag)


def handle(req):
    op = local(req.tag)
    check_partner(req)
    with LOCK:
        if op == "balanceRequest":
            c = card(text(req, "cardNumber"))
            return xml("balance", [("available", c["available"]), ("total", c["total"])])
        if op == "createVoucherRequest":
            cust = kids(req).get("customer")
            number = text(cust, "cardNumber") if cust is not None else ""
            c = card(number)
            value = int(text(req, "valueInPoints", "0"))
            if value <= 0 or value > c["available"]:
                raise Fault("Not enough points on card %s" % number)
            vid = "V%08d" % next(SEQ)
            VOUCHERS[vid] = {"card": number, "points": value, "status": "CREATED"}
            return xml("createVoucherResponse", [("voucherId", vid)])
        if op == "useVoucherRequest":
            vid = text(req, "voucherId")
            v = VOUCHERS.get(vid)
            if v is None:
                raise Fault("Voucher %s not found" % vid)
            validated = v["status"] == "CREATED" and CARDS[v["card"]]["available"] >= v["points"]
            if validated:
                CARDS[v["card"]]["available"] -= v["points"]
                v["status"] = "USED"
            return xml("useVoucherResponse", [("voucherId", vid), ("valueInPoints", v["points"]), ("validated", "true" if validated else "false")])
        if op == "checkVoucherRequest":
            vid = text(req, "voucherId")
            v = VOUCHERS.get(vid)
            if v is None:
                raise Fault("Voucher %s not found" % vid)
            return xml("checkVoucherResponse", [("voucherId", vid), ("valueInPoints", v["points"]), ("status", v["status"])])
        if op == "reverseVoucherRedemptionRequest":
            vid = text(req, "originReceipt")
            v = VOUCHERS.get(vid)
            if v is None:
                raise Fault("Voucher %s not found" % vid)
            c = card(text(req, "cardNumber"))
            receipt = text(req, "receipt")
            if v["status"] == "USED" and receipt not in RECEIPTS:
                RECEIPTS.add(receipt)
                c["available"] += int(text(req, "valueInPoints", "0"))
                v["status"] = "REVERSED"
            return xml("balance", [("available", c["available"]), ("total", c["total"])])
    raise Fault("Unknown operation " + op)


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % body).encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            body = [c for c in ET.fromstring(data) if local(c.tag) == "Body"][0]
            out, status = envelope(handle(list(body)[0])), 200
        except Fault as f:
            out, status = envelope('<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(f))), 500
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        sys.stderr.write("payback: " + fmt % args + "\n")


if __name__ == "__main__":
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18082
    ThreadingHTTPServer((host, port), Handler).serve_forever()

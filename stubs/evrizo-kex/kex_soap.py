#!/usr/bin/env python3
"""Stands in for the KEX courier SOAP 1.1 service that EvriZo's Kex_WS_WykonajMetode calls
(proxy EvriZo.KEXWs.KEXWebService, document/literal wrapped, namespace urn:kex-ws).

Keeps the shipments it is given: DodajPrzesylki numbers them, EdytujPrzesylki changes them,
AnulujPrzesylki cancels them, PobierzStatusy reports their state, the print operations return a small
PDF per shipment (base64), PobierzListeIndentyfikatorowPrzesylek lists those created on a day.
Pick-up points (saloniki) are the ones in SALONIKI. A wrong WsKey or an unknown shipment ends in a
SOAP fault.
Usage: kex_soap.py [host] [port]   (default 127.0.0.1 18081)
"""
import sys, base64, datetime, threading, itertools, xml.etree.ElementTree as ET
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler
from xml.sax.saxutils import escape

NS = "urn:kex-ws"
WS_KEYS = {"KEX-KEY-1"}
SALONIKI = [
    {"Kod": "WAW01", "Nazwa": "Salonik Centrum", "Adres": "ul. Marszałkowska 1", "KodPocztowy": "00-950", "Miasto": "Warszawa"},
    {"Kod": "WAW02", "Nazwa": "Salonik Mokotów", "Adres": "ul. Puławska 10", "KodPocztowy": "00-950", "Miasto": "Warszawa"},
    {"Kod": "KRK01", "Nazwa": "Salonik Rynek", "Adres": "Rynek Główny 5", "KodPocztowy": "31-042", "Miasto": "Kraków"},
]
FIELDS = ["NumerPrzesylki", "IdentyfikatorXml", "Odbiorca", "Adres", "KodPocztowy", "Miasto", "KodSaloniku", "Waga", "Uwagi"]
SHIPMENTS = {}
LOCK = threading.Lock()
SEQ = itertools.count(1)


class Fault(Exception):
    pass


def local(tag):
    return tag.split('}')[-1]


def child(el, name):
    for c in el:
        if local(c.tag) == name:
            return c
    return None


def strings(el):
    return [c.text or "" for c in el] if el is not None else []


def shipment(number):
    if number not in SHIPMENTS:
        raise Fault("Nieznana przesyłka %s" % number)
    return SHIPMENTS[number]


def pdf(title):
    text = "KEX %s" % title
    return base64.b64encode(("%%PDF-1.4\n%% %s\n%%%%EOF\n" % text).encode("utf-8")).decode("ascii")


def elems(name, d, keys):
    return "<%s>%s</%s>" % (name, "".join("<%s>%s</%s>" % (k, escape(str(d.get(k, ""))), k) for k in keys), name)


def handle(req):
    op = local(req.tag)
    if (child(req, "wsKey").text if child(req, "wsKey") is not None else None) not in WS_KEYS:
        raise Fault("Nieprawidłowy klucz WsKey")
    numery = strings(child(req, "numeryPrzesylek"))
    with LOCK:
        if op == "SayHello":
            return "".join("<string>%s</string>" % escape(n) for n in numery)
        if op == "AnulujPrzesylki":
            for n in numery:
                shipment(n)["Status"] = "ANULOWANA"
            return "".join("<string>%s</string>" % escape(n) for n in numery)
        if op == "PobierzStatusy":
            return "".join(elems("StatusPrzesylki", {"NumerPrzesylki": n, "Status": shipment(n)["Status"], "DataStatusu": shipment(n)["DataStatusu"]},
                                 ["NumerPrzesylki", "Status", "DataStatusu"]) for n in numery)
        if op == "PobierzSalonikiPoKodzie":
            kod = child(req, "kodPocztowy").text if child(req, "kodPocztowy") is not None else ""
            return "".join(elems("Salonik", s, ["Kod", "Nazwa", "Adres", "KodPocztowy", "Miasto"]) for s in SALONIKI if s["KodPocztowy"] == kod)
        if op in ("DodajPrzesylki", "EdytujPrzesylki"):
            out = []
            for p in child(req, "przesylki") or []:
                d = {k: (child(p, k).text or "") for k in FIELDS if child(p, k) is not None}
                if op == "DodajPrzesylki":
                    d["NumerPrzesylki"] = "KEX%09d" % next(SEQ)
                    d["Status"] = "PRZYJETA"
                    d["Utworzona"] = datetime.date.today().isoformat()
                    SHIPMENTS[d["NumerPrzesylki"]] = d
                else:
                    s = shipment(d.get("NumerPrzesylki", ""))
                    s.update({k: v for k, v in d.items() if v})
                    d = s
                d["DataStatusu"] = datetime.datetime.now().isoformat(timespec="seconds")
                out.append(elems("PrzesylkaIdentyfikator", d, ["NumerPrzesylki", "IdentyfikatorXml"]))
            return "".join(out)
        if op == "PobierzListeIndentyfikatorowPrzesylek":
            dzien = (child(req, "dataUtworzenia").text or "")[:10]
            ident = child(req, "identyfikatorXmlPrzesylki")
            ident = ident.text if ident is not None else None
            return "".join(elems("PrzesylkaIdentyfikator", s, ["NumerPrzesylki", "IdentyfikatorXml"]) for s in SHIPMENTS.values()
                           if s["Utworzona"] == dzien and (not ident or s.get("IdentyfikatorXml") == ident))
        if op == "PobierzWydrukiEtykiet":
            return "".join("<string>%s</string>" % pdf("etykieta %s %s" % (n, shipment(n).get("Odbiorca", ""))) for n in numery)
        if op == "PobierzWydrukiListowPrzewozowych":
            return "".join("<string>%s</string>" % pdf("list przewozowy %s %s" % (n, shipment(n).get("Adres", ""))) for n in numery)
    raise Fault("Nieznana operacja " + op)


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            '<soap:Body>%s</soap:Body></soap:Envelope>' % body).encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            req = list(child(ET.fromstring(data), "Body"))[0]
            op = local(req.tag)
            out, status = envelope('<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>' % (op, NS, op, handle(req), op, op)), 200
        except Fault as f:
            out, status = envelope('<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(f))), 500
        self.send_response(status)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        sys.stderr.write("kex: " + fmt % args + "\n")


if __name__ == "__main__":
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18081
    ThreadingHTTPServer((host, port), Handler).serve_forever()

#!/usr/bin/env python3
"""Stand-in for the ticketing SOAP 1.1 service that PritaRix (004) talks to through EnterWebService
(document/literal wrapped, SOAPAction "urn:<operation>", namespace http://webservices.ticketing.example,
data types in http://types.webservices.ticketing.vendor.example/xsd).

It keeps sessions, bookings, orders with their tickets and the event calendar in memory and answers the
operations PritaRix uses: loginByLogin, logout, getEmployeeBookings, findBookingByCustomer, findBookingByGroup,
confirmBooking (turns a booking into an order with a ticket), getPDFTicket, getPDFTicketWithLayout (a PDF made
from the ticket's data), getRootEvents, getSubEvents, getSubEvent, stornOrderTicket, stornOrder,
getCustomerOrders, getOrder.

Besides the SOAP endpoint (any path, POST): GET /state gives the counts of open sessions and logouts as JSON,
POST /reset puts the starting data back (used by tests).
Usage: python3 ticketing.py [host] [port]   (default 127.0.0.1 18004)
"""
import base64
import copy
import json
import sys
import threading
import uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "http://webservices.ticketing.example"
TYPES = "http://types.webservices.ticketing.vendor.example/xsd"
XSI = "http://www.w3.org/2001/XMLSchema-instance"

# Who may log in: the company account of the point of sale and its cashiers.
COMPANY = {"login": "kasa", "password": "haslo-firmy", "companyId": 7}
CASHIERS = {"jan": "tajne1", "ewa": "tajne2"}

START = {
    "customers": {
        1: {"name": "Jan Kowalski", "pesel": "80010112345", "document": "ABC123456", "card": "C-0001"},
        2: {"name": "Anna Nowak", "pesel": "90020254321", "document": "XYZ987654", "card": "C-0002"},
    },
    "rootEvents": {1: "Sezon ligowy 2025", 2: "Koncerty lato 2025"},
    "subEvents": {
        11: {"root": 1, "name": "Mecz 1 kolejka", "date": "2025-08-02", "time": "18:00", "facility": "Stadion Miejski"},
        12: {"root": 1, "name": "Mecz 2 kolejka", "date": "2025-08-16", "time": "20:30", "facility": "Stadion Miejski"},
        21: {"root": 2, "name": "Koncert plenerowy", "date": "2025-07-12", "time": "19:00", "facility": "Amfiteatr"},
    },
    # bookings waiting for confirmation; employee = booked for an employee
    "bookings": {
        101: {"customer": 1, "group": 5001, "subEvent": 11, "employee": True, "price": ("Normalny", 40.0),
              "category": "Kat. I", "sector": "A", "row": "3", "place": "12"},
        102: {"customer": 2, "group": 5001, "subEvent": 12, "employee": False, "price": ("Ulgowy", 25.0),
              "category": "Kat. II", "sector": "B", "row": "7", "place": "4"},
        103: {"customer": 2, "group": 5002, "subEvent": 21, "employee": True, "price": ("Normalny", 60.0),
              "category": "Płyta", "sector": "P", "row": "1", "place": "1"},
    },
    "orders": {
        1001: {"customer": 1, "number": "ZAM/2025/1001", "storno": None,
               "items": [{"id": 5001, "ticket": "BIL-5001", "subEvent": 11, "sector": "A", "row": "1", "place": "5", "storno": None},
                         {"id": 5002, "ticket": "BIL-5002", "subEvent": 11, "sector": "A", "row": "1", "place": "6", "storno": None}]},
        1002: {"customer": 1, "number": "ZAM/2025/1002", "storno": None,
               "items": [{"id": 5003, "ticket": "BIL-5003", "subEvent": 12, "sector": "C", "row": "2", "place": "8", "storno": None}]},
        1003: {"customer": 2, "number": "ZAM/2025/1003", "storno": None,
               "items": [{"id": 5004, "ticket": "BIL-5004", "subEvent": 21, "sector": "P", "row": "2", "place": "3", "storno": None}]},
    },
}

lock = threading.Lock()
state = {}


def reset():
    with lock:
        state.clear()
        state.update(copy.deepcopy(START))
        state["sessions"] = {}
        state["logouts"] = 0
        state["nextOrder"] = 2001
        state["nextItem"] = 6001


class Fault(Exception):
    def __init__(self, code, desc):
        Exception.__init__(self, desc)
        self.code, self.desc = code, desc


# ---- XML out -------------------------------------------------------------------------------------------------
def el(name, value):
    if value is None:
        return ""
    if isinstance(value, bool):
        value = "true" if value else "false"
    return "<ax:%s>%s</ax:%s>" % (name, escape(str(value)), name)


def obj(tag, typ, fields):
    """One ServiceObject: fields = list of (name, value) or (name, [list of (typ, fields)]) for nested arrays."""
    parts = []
    for name, value in fields:
        if isinstance(value, list):
            parts += [obj(name, t, f) for t, f in value]
        else:
            parts.append(el(name, value))
    return '<ax:%s xsi:type="ax:%s">%s</ax:%s>' % (tag, typ, "".join(parts), tag)


def envelope(op, inner):
    return ('<?xml version="1.0" encoding="utf-8"?><soapenv:Envelope xmlns:soapenv="%s"><soapenv:Body>'
            '<ns:%sResponse xmlns:ns="%s" xmlns:ax="%s" xmlns:xsi="%s"><ns:return>%s</ns:return></ns:%sResponse>'
            '</soapenv:Body></soapenv:Envelope>' % (SOAP, op, NS, TYPES, XSI, inner, op))


def status(code=0, desc=None):
    return "<ax:status>%s%s</ax:status>" % (el("errorCode", code), el("errorDesc", desc))


# ---- the service's objects -----------------------------------------------------------------------------------
def book(bid):
    b = state["bookings"][bid]
    c = state["customers"][b["customer"]]
    e = state["subEvents"][b["subEvent"]]
    return ("Book", [
        ("bookCustomerId", b["customer"]), ("bookCustomerName", c["name"]), ("bookCustomerPesel", c["pesel"]),
        ("bookGroupNumber", b["group"]), ("bookPriceName", b["price"][0]), ("bookPriceValue", b["price"][1]),
        ("categoryName", b["category"]), ("eventDate", e["date"]), ("eventName", e["name"]), ("eventTime", e["time"]),
        ("facilityName", e["facility"]), ("idBookItem", bid), ("orderId", b.get("orderId")),
        ("orderItemId", b.get("orderItemId")), ("performanceId", b["subEvent"]), ("placeName", b["place"]),
        ("rowName", b["row"]), ("sectionName", b["sector"])])


def order(oid):
    o = state["orders"][oid]
    return ("Order", [("idOrder", oid), ("orderNumber", o["number"]),
                      ("orderItems", [("OrderItem", [("idOrderItem", i["id"]), ("ticketNumber", i["ticket"])])
                                      for i in o["items"]])])


def find_item(pred):
    for oid, o in state["orders"].items():
        for i in o["items"]:
            if pred(i):
                return oid, o, i
    raise Fault(40, "Ticket not found")


def pdf(lines):
    """A minimal valid one-page PDF showing the given lines of text."""
    def lit(s):
        return s.encode("cp1252", "replace").replace(b"\\", b"\\\\").replace(b"(", b"\\(").replace(b")", b"\\)")
    stream = b"BT /F1 14 Tf 50 780 Td 18 TL " + b" ".join(b"(" + lit(l) + b") Tj T*" for l in lines) + b" ET"
    objs = [b"<< /Type /Catalog /Pages 2 0 R >>",
            b"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
            b"<< /Length %d >>\nstream\n" % len(stream) + stream + b"\nendstream",
            b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"]
    out = b"%PDF-1.4\n"
    offsets = []
    for n, o in enumerate(objs, 1):
        offsets.append(len(out))
        out += b"%d 0 obj\n" % n + o + b"\nendobj\n"
    xref = len(out)
    out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)
    out += b"".join(b"%010d 00000 n \n" % off for off in offsets)
    out += b"trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)
    return out


def ticket_pdf(item_id, layout):
    oid, o, i = find_item(lambda i: i["id"] == item_id)
    if i["storno"] is not None or o["storno"] is not None:
        raise Fault(41, "Ticket %s is cancelled" % i["ticket"])
    e = state["subEvents"][i["subEvent"]]
    lines = ["Bilet / Ticket %s" % i["ticket"], "Zamowienie / Order %s" % o["number"],
             "%s, %s %s" % (e["name"], e["date"], e["time"]), e["facility"],
             "Sektor %s  Rzad %s  Miejsce %s" % (i["sector"], i["row"], i["place"]),
             "Klient %s" % state["customers"][o["customer"]]["name"]]
    if layout is not None:
        lines.append("Layout %d" % layout)
    return ("Ticket", [("ticketPdfView", base64.b64encode(pdf(lines)).decode("ascii"))])


# ---- operations ----------------------------------------------------------------------------------------------
def arg(params, name, conv=str):
    v = params.get(name)
    if v is None:
        return None
    return conv(v) if conv is not bool else v.strip().lower() == "true"


def session_of(params):
    sid = arg(params, "session.sessionId")
    if sid not in state["sessions"]:
        raise Fault(2, "Session is not valid")
    return sid


def op_loginByLogin(p):
    if (arg(p, "login") != COMPANY["login"] or arg(p, "password") != COMPANY["password"]
            or arg(p, "companyId", int) != COMPANY["companyId"]):
        raise Fault(1, "Invalid company login, password or id")
    cashier = arg(p, "cashierLogin")
    if cashier not in CASHIERS or CASHIERS[cashier] != arg(p, "cashierPassword"):
        raise Fault(3, "Invalid cashier login or password")
    sid = uuid.uuid4().hex
    state["sessions"][sid] = cashier
    return ("one", ("Session", [("sessionId", sid)]))


def op_logout(p):
    del state["sessions"][session_of(p)]
    state["logouts"] += 1
    return ("one", ("StringResult", []))


def op_getEmployeeBookings(p):
    session_of(p)
    return ("many", [book(b) for b, v in sorted(state["bookings"].items()) if v["employee"] and "orderId" not in v])


def op_findBookingByCustomer(p):
    session_of(p)
    s = arg(p, "searchString") or ""
    keys = [k for k in ("pesel", "document", "card") if arg(p, k, bool)]
    return ("many", [book(b) for b, v in sorted(state["bookings"].items())
                     if "orderId" not in v and any(state["customers"][v["customer"]][k] == s for k in keys)])


def op_findBookingByGroup(p):
    session_of(p)
    g = arg(p, "groupNumber") or ""
    exact = arg(p, "exact", bool)
    return ("many", [book(b) for b, v in sorted(state["bookings"].items())
                     if "orderId" not in v and (str(v["group"]) == g if exact else g in str(v["group"]))])


def op_confirmBooking(p):
    session_of(p)
    bid = arg(p, "bookingId", int)
    b = state["bookings"].get(bid)
    if b is None:
        raise Fault(30, "Booking %s does not exist" % bid)
    if "orderId" in b:
        raise Fault(31, "Booking %s is already confirmed" % bid)
    oid, iid = state["nextOrder"], state["nextItem"]
    state["nextOrder"] += 1
    state["nextItem"] += 1
    state["orders"][oid] = {"customer": b["customer"], "number": "ZAM/2025/%d" % oid, "storno": None,
                            "items": [{"id": iid, "ticket": "BIL-%d" % iid, "subEvent": b["subEvent"], "sector": b["sector"],
                                       "row": b["row"], "place": b["place"], "storno": None}]}
    b["orderId"], b["orderItemId"] = oid, iid
    return ("many", [book(bid)])


def op_getPDFTicket(p):
    session_of(p)
    return ("one", ticket_pdf(arg(p, "orderItemId", int), None))


def op_getPDFTicketWithLayout(p):
    session_of(p)
    return ("one", ticket_pdf(arg(p, "orderItemId", int), arg(p, "layoutId", int)))


def op_getRootEvents(p):
    session_of(p)
    return ("many", [("RootEvent", [("idRootEvent", r), ("name", n)]) for r, n in sorted(state["rootEvents"].items())])


def sub_event(sid):
    return ("SubEvent", [("idSubEvent", sid), ("name", state["subEvents"][sid]["name"])])


def op_getSubEvents(p):
    session_of(p)
    root = arg(p, "rootEventId", int)
    if root not in state["rootEvents"]:
        raise Fault(20, "Event %s does not exist" % root)
    return ("many", [sub_event(s) for s, v in sorted(state["subEvents"].items()) if v["root"] == root])


def op_getSubEvent(p):
    session_of(p)
    sid = arg(p, "subEventId", int)
    if sid not in state["subEvents"]:
        raise Fault(21, "Event %s does not exist" % sid)
    return ("one", sub_event(sid))


def op_stornOrderTicket(p):
    session_of(p)
    number = arg(p, "stornOrderTicket")
    oid, o, i = find_item(lambda i: i["ticket"] == number)
    if i["storno"] is not None or o["storno"] is not None:
        raise Fault(42, "Ticket %s is already cancelled" % number)
    i["storno"] = arg(p, "reason") or ""
    return ("one", ("StringResult", []))


def op_stornOrder(p):
    session_of(p)
    number = arg(p, "orderNumber")
    for oid, o in state["orders"].items():
        if o["number"] == number:
            if o["storno"] is not None:
                raise Fault(43, "Order %s is already cancelled" % number)
            o["storno"] = arg(p, "reason") or ""
            return ("one", ("StringResult", []))
    raise Fault(44, "Order %s does not exist" % number)


def op_getCustomerOrders(p):
    session_of(p)
    cid = arg(p, "customerId", int)
    if cid not in state["customers"]:
        raise Fault(10, "Customer %s does not exist" % cid)
    return ("many", [order(o) for o, v in sorted(state["orders"].items()) if v["customer"] == cid])


def op_getOrder(p):
    session_of(p)
    oid = arg(p, "orderId", int)
    if oid not in state["orders"]:
        raise Fault(44, "Order %s does not exist" % oid)
    return ("one", order(oid))


# ---- HTTP ----------------------------------------------------------------------------------------------------
def params_of(call):
    """Parameters of the call by local name; the session's fields as session.<field>."""
    p = {}
    for child in call:
        name = child.tag.split("}")[-1]
        p[name] = child.text
        for f in child:
            p[name + "." + f.tag.split("}")[-1]] = f.text
    return p


def answer(body):
    call = ET.fromstring(body).find("{%s}Body" % SOAP)[0]
    op = call.tag.split("}")[-1]
    handler = globals().get("op_" + op)
    if handler is None:
        return 500, ('<?xml version="1.0" encoding="utf-8"?><soapenv:Envelope xmlns:soapenv="%s"><soapenv:Body>'
                     '<soapenv:Fault><faultcode>soapenv:Client</faultcode><faultstring>Operation %s is not served'
                     '</faultstring></soapenv:Fault></soapenv:Body></soapenv:Envelope>' % (SOAP, escape(op)))
    with lock:
        try:
            kind, result = handler(params_of(call))
            if kind == "one":
                inner = obj("response", *result)
            else:
                inner = "".join(obj("response", *r) for r in result)
            inner += status(0)
        except Fault as f:
            inner = '<ax:response xsi:nil="true"/>' + status(f.code, f.desc)
    return 200, envelope(op, inner)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def send(self, code, text, ctype):
        data = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path == "/state":
            with lock:
                self.send(200, json.dumps({"sessions": len(state["sessions"]), "logouts": state["logouts"]}),
                          "application/json")
        else:
            self.send(404, "not found", "text/plain")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path == "/reset":
            reset()
            self.send(200, "{}", "application/json")
            return
        code, text = answer(body)
        self.send(code, text, "text/xml; charset=utf-8")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.address_string(), fmt % args))


if __name__ == "__main__":
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18004
    reset()
    ThreadingHTTPServer((host, port), Handler).serve_forever()

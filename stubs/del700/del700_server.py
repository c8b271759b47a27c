#!/usr/bin/python3
"""Stand-in for a DEL700 scale's XML socket (TCP port 11001), the one the DEL700 driver
(part 007, Synenia.Driver.YapDigiDEL700Device) talks to. The scale's bitmaps go over FTP: that is the FTP
stand-in (stubs/ftp, user Del700).

The scale keeps records per set (Customer, Department, Image, Ingredients, NewPlu, Shopname,
TxtData), each a ROW of attributes, keyed by the set's primary key field. Requests are XML
documents (bytes in the scale's code page, windows-1250, whatever the declaration says), with no
framing; one TCP send may hold several documents (a batch of Writes). Each request gets one reply
document of the same element name with status="OK" or "NOTFOUND":
  <Write set=S><DATAPACKET><METADATA><FIELDS><FIELD attrname=../>..</FIELDS>
        <PARAMS PRIMARY_KEY="n"/></METADATA><ROWDATA><ROW ../>..</ROWDATA></DATAPACKET></Write>
                                   adds the rows (a row with a known key replaces it)
  <Edit set=S><ROW Index=k ../></Edit>   changes the given attributes of record k (NOTFOUND if none)
  <Delete set=S key=k|*/>                removes record k (NOTFOUND if none) or all records
  <Request set=S/>                       -> <Request set=S status=OK><ROWDATA><ROW/>..</ROWDATA></Request>
  <RequestOne set=S key=k/>              -> the same with the one row, or status NOTFOUND
A batch answers with one reply per element name (NOTFOUND if any of them failed). Replies are
UTF-8. Settings (environment): DEL700_STUB_HOST (127.0.0.x, default 127.0.0.1), DEL700_STUB_PORT
(default 11001).
"""
import logging
import os
import re
import select
import socketserver
import sys
import threading
import xml.etree.ElementTree as ET
from xml.sax.saxutils import quoteattr

CODE_PAGE = "cp1250"
# primary key field of a set until a Write names it (PARAMS PRIMARY_KEY)
DEFAULT_KEYS = {"Customer": "CustomerNumber", "Image": "ID", "NewPlu": "PLUnumber"}
DECLARATION = re.compile(r"<\?xml[^>]*\?>")
# the scale's parser takes an "&" that starts no reference as itself (an image path like
# "logos & pictures" may come that way)
BARE_AMPERSAND = re.compile(r"&(?!#[0-9]+;|#x[0-9a-fA-F]+;|amp;|lt;|gt;|quot;|apos;)")


class Scale:
    def __init__(self):
        self.lock = threading.Lock()
        self.sets = {}   # set -> {key: {attr: value}} in insertion order
        self.keys = {}   # set -> primary key attribute

    def key_field(self, name):
        return self.keys.get(name) or DEFAULT_KEYS.get(name, "Number")

    def handle(self, request):
        name = request.get("set", "")
        records = self.sets.setdefault(name, {})
        tag = request.tag
        if tag == "Write":
            fields = [f.get("attrname") for f in request.iter("FIELD")]
            params = request.find(".//PARAMS")
            if fields and params is not None and params.get("PRIMARY_KEY", "").isdigit():
                self.keys[name] = fields[int(params.get("PRIMARY_KEY")) - 1]
            key = self.key_field(name)
            for row in request.iter("ROW"):
                attrs = dict(row.attrib)
                records[attrs.get(key, "")] = attrs
            return "OK", []
        if tag == "Edit":
            key = self.key_field(name)
            ok = True
            for row in request.iter("ROW"):
                attrs = dict(row.attrib)
                index = attrs.pop("Index", attrs.get(key, ""))
                if index not in records:
                    ok = False
                    continue
                records[index].update(attrs)
            return ("OK" if ok else "NOTFOUND"), []
        if tag == "Delete":
            key = request.get("key", "")
            if key == "*":
                records.clear()
                return "OK", []
            return ("OK" if records.pop(key, None) is not None else "NOTFOUND"), []
        if tag == "Request":
            return "OK", list(records.values())
        if tag == "RequestOne":
            row = records.get(request.get("key", ""))
            return ("OK", [row]) if row is not None else ("NOTFOUND", [])
        return "ERROR", []

    def answer(self, data):
        """Answers the request documents in `data` (bytes); None while they are incomplete."""
        text = DECLARATION.sub("", data.decode(CODE_PAGE, "replace"))
        text = BARE_AMPERSAND.sub("&amp;", text)
        try:
            batch = ET.fromstring("<batch>" + text + "</batch>")
        except ET.ParseError:
            return None
        replies = {}
        with self.lock:
            for request in batch:
                status, rows = self.handle(request)
                logging.info("%s set=%s key=%s -> %s (%d rows)", request.tag, request.get("set"),
                             request.get("key"), status, len(rows))
                # a read answers in a Request element; the others in their own element
                tag = "Request" if request.tag in ("Request", "RequestOne") else request.tag
                previous = replies.get(tag)
                if previous is not None and previous[1] != "OK":
                    status = previous[1]
                replies[tag] = (request.get("set", ""), status, (previous[2] if previous else []) + rows)
        out = ['<?xml version="1.0" encoding="utf-8" standalone="yes"?>']
        for tag, (name, status, rows) in replies.items():
            body = "".join("<ROW %s/>" % " ".join("%s=%s" % (k, quoteattr(v)) for k, v in row.items())
                           for row in rows)
            out.append("<%s set=%s status=%s><ROWDATA>%s</ROWDATA></%s>" % (
                tag, quoteattr(name), quoteattr(status), body, tag))
        if len(replies) > 1:  # one reply document
            out = [out[0], "<Replies>"] + out[1:] + ["</Replies>"]
        return "".join(out).encode("utf-8")


SCALE = Scale()


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        data = b""
        while True:
            chunk = self.request.recv(65536)
            if not chunk:
                return
            data += chunk
            # the driver sends a request in one go; wait briefly for the rest of a split send
            if select.select([self.request], [], [], 0.05)[0]:
                continue
            reply = SCALE.answer(data)
            if reply is not None:
                self.request.sendall(reply)
                data = b""


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    host = os.environ.get("DEL700_STUB_HOST", "127.0.0.1")
    if not host.startswith("127."):
        sys.exit("DEL700_STUB_HOST must be a 127.0.0.x address")
    port = int(os.environ.get("DEL700_STUB_PORT", "11001"))
    logging.basicConfig(level=logging.INFO, format="%(asctime)s %(message)s")
    Server((host, port), Handler).serve_forever()


if __name__ == "__main__":
    main()

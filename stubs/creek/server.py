#!/usr/bin/env python3
"""Stand-in for the creek server: the fleet (UTA) terminal that QuaraNor (016) reaches over TCP instead
of the PosBridge library when its configuration names pb_creek_host/pb_creek_port.
Listens on 127.0.0.1 (port from argv, default 18310). Framing as CreekInterface sends it: 4-byte
little-endian length, then a TLV batch (tag 1 byte, or 2 when the low five bits of the first byte are
all set; length 1 byte or 0x81/0x82/0x83 + 1-3 bytes), integers as packed BCD, text in Windows-1250.
Tags and packet types are those of QuaraNor's PosProtocol enums (PosResultCodes.cs).
The terminal (its tid from argv, default C0000001) answers a connection test of the management (0)
and fleet (2) applications with its tid, keeps the logo loaded into its printer (at most 384x240,
one grey byte per pixel) and prints receipts: each printed receipt, headed by the logo's size, is
appended to <spool>/<tid>_receipts.txt (spool from argv, default /tmp/creek)."""
import os, socketserver, struct, sys, threading

# PosProtocol.POS_TAG / POS_PACKET_TYPE / POS_RESULT_CODE
PACKET_TYPE, APPLICATION_ID, RESULT_CODE, RESPONSE_CODE, FLAGS, FORM_TEXT, GRAPHIC_DATA, GRAPHIC_WIDTH, GRAPHIC_HEIGHT = range(1, 10)
CONNECTION_TEST, UTA_APP_PRINT_RECEIPT, UTA_APP_LOAD_GRAPHICS = 0, 1, 2
RC_OK, RC_ERROR = 0, 9
# QuaraNor.TRX_STATUS (response code of the terminal)
OK, REJECTED_INCORRECT_DATA, NO_PAPER_IN_PRINTER = 0x00, 0x11, 0x23
APPS = (0, 2)   # TRMMGR, FLEET (UTAOPT)
MAX_W, MAX_H = 384, 240

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 18310
TID = sys.argv[2] if len(sys.argv) > 2 else 'C0000001'
SPOOL = sys.argv[3] if len(sys.argv) > 3 else '/tmp/creek'
lock = threading.Lock()
logo = {}   # the printer's logo: width, height, data

def parse(buf):
    items, pos = [], 0
    while pos < len(buf):
        if buf[pos] & 0x1F == 0x1F:
            tag, pos = (buf[pos] << 8) | buf[pos + 1], pos + 2
        else:
            tag, pos = buf[pos], pos + 1
        ln, pos = buf[pos], pos + 1
        if ln & 0x80:
            n = ln & 0x7F
            ln, pos = int.from_bytes(buf[pos:pos + n], 'big'), pos + n
        if pos + ln > len(buf):
            raise ValueError('TLV value past the end')
        items.append((tag, bytes(buf[pos:pos + ln])))
        pos += ln
    return items

def bcd_to_int(b):
    return int(b.hex())

def int_to_bcd(v):
    s = str(v)
    return bytes.fromhex(s if len(s) % 2 == 0 else '0' + s)

def tlv(tag, value):
    head = bytes([tag]) if tag < 0x100 else struct.pack('>H', tag)
    n = len(value)
    if n < 0x80: ln = bytes([n])
    elif n < 0x100: ln = b'\x81' + bytes([n])
    elif n < 0x10000: ln = b'\x82' + struct.pack('>H', n)
    else: ln = b'\x83' + n.to_bytes(3, 'big')
    return head + ln + value

def handle(items):
    req = dict(items)
    ptype = bcd_to_int(req[PACKET_TYPE]) if PACKET_TYPE in req else None
    if ptype == CONNECTION_TEST:
        app = bcd_to_int(req.get(APPLICATION_ID, b'\x00'))
        if app not in APPS:
            return tlv(RESULT_CODE, int_to_bcd(RC_ERROR))
        return tlv(RESULT_CODE, int_to_bcd(RC_OK)) + tlv(APPLICATION_ID, TID.encode('cp1250'))
    if ptype == UTA_APP_LOAD_GRAPHICS:
        data = req.get(GRAPHIC_DATA, b'')
        w = bcd_to_int(req[GRAPHIC_WIDTH]) if GRAPHIC_WIDTH in req else 0
        h = bcd_to_int(req[GRAPHIC_HEIGHT]) if GRAPHIC_HEIGHT in req else 0
        if not (0 < w <= MAX_W and 0 < h <= MAX_H and len(data) == w * h):
            code = REJECTED_INCORRECT_DATA
        else:
            with lock:
                logo.update(width=w, height=h, data=data)
            code = OK
        return tlv(RESULT_CODE, int_to_bcd(RC_OK)) + tlv(RESPONSE_CODE, int_to_bcd(code))
    if ptype == UTA_APP_PRINT_RECEIPT:
        text = req.get(FORM_TEXT, b'').decode('cp1250')
        try:
            with lock:
                os.makedirs(SPOOL, exist_ok=True)
                with open(os.path.join(SPOOL, TID + '_receipts.txt'), 'a', encoding='utf-8') as f:
                    if logo:
                        f.write('[logo %dx%d]\n' % (logo['width'], logo['height']))
                    f.write(text + '\n---\n')
            code = OK
        except OSError:
            code = NO_PAPER_IN_PRINTER
        return tlv(RESULT_CODE, int_to_bcd(RC_OK)) + tlv(RESPONSE_CODE, int_to_bcd(code))
    return tlv(RESULT_CODE, int_to_bcd(RC_ERROR))

class Handler(socketserver.BaseRequestHandler):
    def recv(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                return None
            buf += chunk
        return buf

    def handle(self):
        while True:
            head = self.recv(4)
            if head is None:
                return
            body = self.recv(struct.unpack('<I', head)[0])
            if body is None:
                return
            try:
                reply = handle(parse(body))
            except (ValueError, KeyError, IndexError) as e:
                print('bad packet:', e, flush=True)
                reply = tlv(RESULT_CODE, int_to_bcd(RC_ERROR))
            self.request.sendall(struct.pack('<I', len(reply)) + reply)

class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

if __name__ == '__main__':
    with Server(('127.0.0.1', PORT), Handler) as srv:
        print('creek stand-in on 127.0.0.1:%d, tid %s' % (PORT, TID), flush=True)
        srv.serve_forever()

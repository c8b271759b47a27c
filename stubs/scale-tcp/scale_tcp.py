#!/usr/bin/env python3
"""Stand-in for an SM-family scale on TCP (SMTCP, SM500, SM51001, SM51002, SM5500): a scale emulator.

Each emulated scale listens on 127.0.0.x at port 2000 + x (the drivers' rule) and keeps its records per
file code (the file-type byte) and record number. Commands, as the drivers frame them:
  F0 tt nnnnnnnn   read record n            -> the stored record, or E2 (no data)
  F1 tt <record>   write; <record> = nnnnnnnn LLLL ... (LL = record length from the number on) -> 06, or E3 (memory full)
  F2 tt            delete all records of the file -> 06
  F3 tt nnnnnnnn   delete record n          -> 06, or E2 (no data)
  F7 tt cccccccc   read the next record after cursor c -> the record, or E2 (end of list)
Record numbers are packed BCD, 4 bytes. Trailing zero bytes (PQI padding) are ignored.
The model-detection probe F7 4F 00 00 00 00 is answered with a 160-byte scale-data record whose byte 85 is
the mainboard code and byte 148 the model code (settings below).
Every scale holds from the start its specification record (file 45, record 1) in its family's layout: SM51001
and SM51002 (127.0.0.12, .13) a BCD number, length, two spare bytes and 800 one-byte settings; the other
families settings packed in nibbles after the number and length.

Settings (environment): SCALE_TCP_HOSTS   space-separated 127.0.0.x addresses (default 127.0.0.10 .. 127.0.0.14)
                        SCALE_TCP_MODEL   "x=model:board" pairs, e.g. "127.0.0.10=8:2" (default model 8, board 2)
                        SCALE_TCP_CAPACITY records per file before E3 (default 5000)
                        SCALE_TCP_STATE   folder where each scale's records are saved between runs (optional)
"""
import json, os, socket, socketserver, threading

ACK, READ_ERROR, WRITE_ERROR, NO_DATA, OUT_OF_MEMORY = 0x06, 0xE0, 0xE1, 0xE2, 0xE3
DETECT_FILE = 0x4F
SPEC_FILE = 45
SPEC_800 = ("127.0.0.12", "127.0.0.13")  # the SM51001 and SM51002 scales


def spec_record(host):
    settings = bytes(802) if host in SPEC_800 else bytes(250)
    return bytes.fromhex("00000001") + (6 + len(settings)).to_bytes(2, "big") + settings


def bcd_to_int(b):
    return int(b.hex()) if b.hex().isdigit() else -1


class Scale:
    def __init__(self, host, model, board, capacity, state_dir):
        self.host, self.model, self.board, self.capacity = host, model, board, capacity
        self.records = {}  # file code -> {record number: record bytes}
        self.lock = threading.Lock()
        self.state = os.path.join(state_dir, host + ".json") if state_dir else None
        if self.state and os.path.exists(self.state):
            with open(self.state) as f:
                for t, recs in json.load(f).items():
                    self.records[int(t)] = {int(n): bytes.fromhex(r) for n, r in recs.items()}
        self.records.setdefault(SPEC_FILE, {1: spec_record(host)})

    def save(self):
        if self.state:
            with open(self.state, "w") as f:
                json.dump({t: {n: r.hex() for n, r in recs.items()} for t, recs in self.records.items()}, f)

    def detect_reply(self):
        reply = bytearray(160)
        reply[4:6] = len(reply).to_bytes(2, "big")
        reply[85], reply[148] = self.board, self.model
        return bytes(reply)

    def handle(self, frame):
        cmd, ftype = frame[0], frame[1]
        with self.lock:
            recs = self.records.setdefault(ftype, {})
            if cmd == 0xF0:
                rec = recs.get(bcd_to_int(frame[2:6]))
                return rec if rec is not None else bytes([NO_DATA])
            if cmd == 0xF1:
                record = frame[2:]
                length = int.from_bytes(record[4:6], "big")
                if length >= 6:
                    record = record[:length]
                number = bcd_to_int(record[0:4])
                if number < 0:
                    return bytes([WRITE_ERROR])
                if number not in recs and len(recs) >= self.capacity:
                    return bytes([OUT_OF_MEMORY])
                recs[number] = bytes(record)
                self.save()
                return bytes([ACK])
            if cmd == 0xF2:
                recs.clear()
                self.save()
                return bytes([ACK])
            if cmd == 0xF3:
                if recs.pop(bcd_to_int(frame[2:6]), None) is None:
                    return bytes([NO_DATA])
                self.save()
                return bytes([ACK])
            if cmd == 0xF7:
                if ftype == DETECT_FILE and not recs:
                    return self.detect_reply()
                cursor = bcd_to_int(frame[2:6])
                later = sorted(n for n in recs if n > cursor)
                return recs[later[0]] if later else bytes([NO_DATA])
        return bytes([READ_ERROR])


def frame_length(buf):
    """Bytes the request needs, or None while its header is incomplete."""
    if len(buf) < 2:
        return None
    cmd = buf[0]
    if cmd == 0xF2:
        return 2
    if cmd in (0xF0, 0xF3, 0xF7):
        return 6
    if cmd == 0xF1:
        return 2 + int.from_bytes(buf[6:8], "big") if len(buf) >= 8 else None
    return len(buf)


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        scale, buf = self.server.scale, b""
        self.request.settimeout(60)
        while True:
            try:
                data = self.request.recv(65536)
            except (socket.timeout, ConnectionError):
                return
            if not data:
                return
            buf += data
            while buf:
                buf = buf.lstrip(b"\x00")  # PQI padding and stray bytes between requests
                need = frame_length(buf)
                if need is None or len(buf) < need:
                    break
                frame, buf = buf[:need], buf[need:]
                if frame[0] == ACK:  # the driver's "send more" of a long read; the whole record was sent
                    continue
                self.request.sendall(scale.handle(frame))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    hosts = os.environ.get("SCALE_TCP_HOSTS", "127.0.0.10 127.0.0.11 127.0.0.12 127.0.0.13 127.0.0.14").split()
    models = dict(p.split("=") for p in os.environ.get("SCALE_TCP_MODEL", "").split())
    capacity = int(os.environ.get("SCALE_TCP_CAPACITY", "5000"))
    state_dir = os.environ.get("SCALE_TCP_STATE")
    threads = []
    for host in hosts:
        model, board = (int(v) for v in models.get(host, "8:2").split(":"))
        server = Server((host, 2000 + int(host.split(".")[3])), Handler)
        server.scale = Scale(host, model, board, capacity, state_dir)
        t = threading.Thread(target=server.serve_forever, daemon=True)
        t.start()
        threads.append(t)
        print(f"scale on {host}:{server.server_address[1]} model {model} board {board}", flush=True)
    for t in threads:
        t.join()


if __name__ == "__main__":
    main()

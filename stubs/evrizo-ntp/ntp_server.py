#!/usr/bin/env python3
"""Stands in for the NTP/SNTP time server of EvriZo's SynchronizujCzas / SynchronizujCzas2 (TimeSync.NTPClient).

Answers each 48-byte client request (mode 3) with a server reply (mode 4, stratum 2) carrying this
machine's clock as receive and transmit time. It listens on an unprivileged port; the client is given
"127.0.0.1:18123" as its time server.
Usage: ntp_server.py [host] [port]   (default 127.0.0.1 18123)
"""
import socket, struct, sys, time

NTP_DELTA = 2208988800  # seconds from 1900-01-01 to 1970-01-01


def ntp_time(t):
    sec = int(t)
    return struct.pack("!II", sec + NTP_DELTA, int((t - sec) * 2 ** 32))


def main():
    host = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 18123
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.bind((host, port))
    while True:
        data, addr = s.recvfrom(512)
        received = time.time()
        if len(data) < 48 or data[0] & 0x7 != 3:
            continue
        version = (data[0] >> 3) & 0x7
        reply = bytes([(version << 3) | 4, 2, data[2], 0xEC]) + struct.pack("!II", 0, 0) + b"LOCL"
        reply += ntp_time(received) + data[40:48] + ntp_time(received) + ntp_time(time.time())
        s.sendto(reply, addr)
        sys.stderr.write("ntp: answered %s:%d\n" % addr)
        sys.stderr.flush()


if __name__ == "__main__":
    main()

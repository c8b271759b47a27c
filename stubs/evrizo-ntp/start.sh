#!/usr/bin/env bash
# Starts the NTP stand-in on UDP 127.0.0.1:18123 in the background (log: /tmp/evrizo-ntp.log).
cd "$(dirname "$0")"
PORT=18123
probe() { python3 -c "import socket;s=socket.socket(socket.AF_INET,socket.SOCK_DGRAM);s.settimeout(0.3);s.sendto(b'\x1b'+b'\0'*47,('127.0.0.1',$PORT));s.recv(48)" 2>/dev/null; }
if ! probe; then
  nohup python3 ntp_server.py 127.0.0.1 $PORT >/tmp/evrizo-ntp.log 2>&1 &
  for i in $(seq 30); do probe && break; sleep 0.1; done
fi

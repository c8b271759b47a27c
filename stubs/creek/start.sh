#!/bin/sh
# Starts the stand-in of the creek server (the fleet terminal QuaraNor reaches over TCP) on
# 127.0.0.1:18310 in the background; tid C0000001, receipts in /tmp/creek, log in /tmp/creek.log.
# Idempotent. The bratevel configuration points pb_creek_host/pb_creek_port here.
PORT=${CREEK_PORT:-18310}
DIR=$(cd "$(dirname "$0")" && pwd)
if python3 -c "import socket,sys; s=socket.socket(); sys.exit(s.connect_ex(('127.0.0.1',$PORT)))"; then exit 0; fi
nohup python3 "$DIR/server.py" "$PORT" "${CREEK_TID:-C0000001}" "${CREEK_SPOOL:-/tmp/creek}" >/tmp/creek.log 2>&1 &
for i in $(seq 1 50); do
  python3 -c "import socket,sys; s=socket.socket(); sys.exit(s.connect_ex(('127.0.0.1',$PORT)))" && exit 0
  sleep 0.2
done
echo "creek stand-in did not start" >&2; exit 1

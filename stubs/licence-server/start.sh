#!/bin/sh
# Starts the licence-server stand-in (server.py) on 127.0.0.1:18015 in the background; log in
# /tmp/licence-server.log. Does nothing if it already listens. Returns once it listens.
PORT=${LICENCE_SERVER_PORT:-18015}
listening() { python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('127.0.0.1', $PORT)))"; }
listening && exit 0
nohup python3 "$(dirname "$0")/server.py" "$PORT" >>/tmp/licence-server.log 2>&1 &
for i in $(seq 1 50); do listening && exit 0; sleep 0.1; done
echo "licence-server did not start" >&2
exit 1

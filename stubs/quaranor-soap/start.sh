#!/bin/sh
# Starts the stand-in of the QuaraNor SOAP services (coupons, loyalty, e-voucher, certificate issue)
# on 127.0.0.1:18300 in the background; log in /tmp/quaranor-soap.log. Idempotent.
PORT=${QUARANOR_SOAP_PORT:-18300}
DIR=$(cd "$(dirname "$0")" && pwd)
if python3 -c "import socket,sys; s=socket.socket(); sys.exit(s.connect_ex(('127.0.0.1',$PORT)))"; then exit 0; fi
nohup python3 "$DIR/server.py" "$PORT" >/tmp/quaranor-soap.log 2>&1 &
for i in $(seq 1 50); do
  python3 -c "import socket,sys; s=socket.socket(); sys.exit(s.connect_ex(('127.0.0.1',$PORT)))" && exit 0
  sleep 0.2
done
echo "quaranor-soap did not start" >&2; exit 1

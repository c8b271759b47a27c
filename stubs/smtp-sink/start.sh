#!/bin/sh
# Starts the SMTP sink (stand-in for the PelroRo report mail server) on 127.0.0.1:2525 in the background.
# Idempotent; returns once it listens. Mail: /tmp/smtp-sink/mail/*.eml, log: /tmp/smtp-sink/smtp-sink.log
DIR=$(cd "$(dirname "$0")" && pwd)
PORT=${SMTP_SINK_PORT:-2525}
mkdir -p /tmp/smtp-sink
listening() { python3 -c "import socket,sys; s=socket.socket(); s.settimeout(0.5); sys.exit(s.connect_ex(('127.0.0.1', $PORT)))"; }
listening && exit 0
nohup python3 "$DIR/smtp_sink.py" --host 127.0.0.1 --port "$PORT" --maildir /tmp/smtp-sink/mail >/tmp/smtp-sink/smtp-sink.log 2>&1 &
i=0
while ! listening; do
  i=$((i+1)); [ $i -gt 50 ] && { echo "smtp-sink did not start" >&2; exit 1; }
  sleep 0.1
done

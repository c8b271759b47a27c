#!/usr/bin/env bash
# Starts the SMTP stand-in on 127.0.0.25:25 in the background (SendMail's SmtpClient uses port 25, which
# its input can't change; binding it needs root). Mail goes to /tmp/evrizo-smtp/, log: /tmp/evrizo-smtp.log
cd "$(dirname "$0")"
HOST=127.0.0.25
PORT=25
if ! (exec 3<>/dev/tcp/$HOST/$PORT) 2>/dev/null; then
  nohup python3 smtp_sink.py $HOST $PORT /tmp/evrizo-smtp >/tmp/evrizo-smtp.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/$HOST/$PORT) 2>/dev/null && break; sleep 0.1; done
fi

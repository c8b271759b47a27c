#!/usr/bin/env bash
# Starts the loyalty (Payback) SOAP stand-in on 127.0.0.1:18082 in the background (log: /tmp/evrizo-payback.log).
cd "$(dirname "$0")"
PORT=18082
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  nohup python3 payback_soap.py 127.0.0.1 $PORT >/tmp/evrizo-payback.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi

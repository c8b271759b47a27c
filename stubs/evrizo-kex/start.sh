#!/usr/bin/env bash
# Starts the KEX courier SOAP stand-in on 127.0.0.1:18081 in the background (log: /tmp/evrizo-kex.log).
cd "$(dirname "$0")"
PORT=18081
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  nohup python3 kex_soap.py 127.0.0.1 $PORT >/tmp/evrizo-kex.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi

#!/usr/bin/env bash
# Starts the internal post REST stand-in on 127.0.0.1:18083 in the background (log: /tmp/evrizo-pw-rest.log).
cd "$(dirname "$0")"
PORT=18083
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  nohup python3 pw_rest.py 127.0.0.1 $PORT >/tmp/evrizo-pw-rest.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi

#!/usr/bin/env bash
# Starts the TCP scale emulator (scale_tcp.py) in the background; returns once its first scale listens.
cd "$(dirname "$0")"
first=$(echo "${SCALE_TCP_HOSTS:-127.0.0.10}" | awk '{print $1}')
port=$((2000 + ${first##*.}))
if ! (exec 3<>/dev/tcp/$first/$port) 2>/dev/null; then
  nohup python3 scale_tcp.py > /tmp/scale-tcp.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/$first/$port) 2>/dev/null && break; sleep 0.1; done
fi

#!/bin/bash
# Starts the stand-in for the shop's POS server (.NET Remoting tcp://127.0.0.1:8881/POSSerwer) in the background.
# Idempotent; returns once the port listens. Log: /tmp/pos-server/pos-server.log, export files: /tmp/pos-server/eksport.
cd "$(dirname "$0")"
listens() { (exec 3<>/dev/tcp/127.0.0.1/8881) 2>/dev/null; }
if listens; then echo "pos-server already listening on 127.0.0.1:8881"; exit 0; fi
EXE=bin/Release/net48/PosSerwer.exe
[ -f "$EXE" ] || dotnet build PosSerwer.csproj -c Release -v q >/dev/null || exit 1
mkdir -p /tmp/pos-server
nohup mono "$EXE" dane/baza.xml /tmp/pos-server/eksport > /tmp/pos-server/pos-server.log 2>&1 &
echo $! > /tmp/pos-server/pid
i=0
while [ $i -lt 60 ]; do
  if listens; then echo "pos-server listening on 127.0.0.1:8881"; exit 0; fi
  sleep 0.5; i=$((i+1))
done
echo "pos-server did not start, see /tmp/pos-server/pos-server.log" >&2
exit 1

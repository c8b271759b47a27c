#!/usr/bin/env bash
# Starts the ticketing SOAP service stand-in (ticketing.py, for PritaRix 004) in the background on
# 127.0.0.1:18004 (URL http://127.0.0.1:18004/services/EnterWebService.EnterWebServiceHttpSoap11Endpoint/).
# Idempotent; returns once the port listens. Log: /tmp/ticketing/ticketing.log
cd "$(dirname "$0")"
listens() { (exec 3<>/dev/tcp/127.0.0.1/18004) 2>/dev/null; }
if listens; then echo "ticketing already listening on 127.0.0.1:18004"; exit 0; fi
mkdir -p /tmp/ticketing
nohup python3 ticketing.py 127.0.0.1 18004 > /tmp/ticketing/ticketing.log 2>&1 &
echo $! > /tmp/ticketing/pid
for i in $(seq 100); do
  if listens; then echo "ticketing listening on 127.0.0.1:18004"; exit 0; fi
  sleep 0.1
done
echo "ticketing did not start, see /tmp/ticketing/ticketing.log" >&2
exit 1

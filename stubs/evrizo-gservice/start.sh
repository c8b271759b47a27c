#!/usr/bin/env bash
# Starts the GService (courier WCF over HTTPS) stand-in on 127.0.0.1:18443 in the background.
# Its certificate (CN/SAN 127.0.0.1) and key are made here with openssl into /tmp/evrizo-gservice/
# (never committed); the tests trust exactly that certificate, and Mono's user certificate store trusts it too
# (cert-sync --user, adds only), so a host run as the same user (examples/EvriZoHost) connects. Log: /tmp/evrizo-gservice.log
cd "$(dirname "$0")"
PORT=18443
DIR=/tmp/evrizo-gservice
if ! (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  mkdir -p $DIR
  if [ ! -f $DIR/cert.pem ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/CN=127.0.0.1" \
      -addext "subjectAltName=IP:127.0.0.1" -keyout $DIR/key.pem -out $DIR/cert.pem >/dev/null 2>&1
  fi
  cert-sync --user $DIR/cert.pem >/dev/null 2>&1
  nohup python3 gservice_soap.py 127.0.0.1 $PORT $DIR/cert.pem $DIR/key.pem >/tmp/evrizo-gservice.log 2>&1 &
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi

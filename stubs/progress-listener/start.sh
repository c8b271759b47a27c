#!/bin/sh
# Starts the progress-listener stand-in (progress_listener.py: HTTP POST sink for the driver's web-service
# listener) in the background on 127.0.0.1:$PROGRESS_LISTENER_PORT (default 18090). Log in
# /tmp/progress-listener.log. Does nothing if it already listens. Returns once it listens.
export PROGRESS_LISTENER_PORT=${PROGRESS_LISTENER_PORT:-18090}
listening() { /usr/bin/python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('127.0.0.1', $PROGRESS_LISTENER_PORT)))"; }
listening && exit 0
nohup /usr/bin/python3 "$(dirname "$0")/progress_listener.py" >>/tmp/progress-listener.log 2>&1 &
for i in $(seq 1 50); do listening && exit 0; sleep 0.1; done
echo "progress listener did not start (see /tmp/progress-listener.log)" >&2
exit 1

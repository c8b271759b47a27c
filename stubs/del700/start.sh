#!/bin/sh
# Starts the DEL700 scale stand-in (del700_server.py: XML requests on TCP) in the background on
# $DEL700_STUB_HOST:$DEL700_STUB_PORT (default 127.0.0.1:11001). Its bitmaps go to the FTP stand-in
# (stubs/ftp, user Del700). Log in /tmp/synenia-del700-<port>.log. Does nothing if it already
# listens. Returns once it listens.
export DEL700_STUB_HOST=${DEL700_STUB_HOST:-127.0.0.1}
export DEL700_STUB_PORT=${DEL700_STUB_PORT:-11001}
listening() { /usr/bin/python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('$DEL700_STUB_HOST', $DEL700_STUB_PORT)))"; }
listening && exit 0
nohup /usr/bin/python3 "$(dirname "$0")/del700_server.py" >>"/tmp/synenia-del700-$DEL700_STUB_PORT.log" 2>&1 &
for i in $(seq 1 50); do listening && exit 0; sleep 0.1; done
echo "del700 stand-in did not start (see /tmp/synenia-del700-$DEL700_STUB_PORT.log)" >&2
exit 1

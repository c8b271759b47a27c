#!/bin/sh
# Starts the scale FTP stand-in (ftp_server.py, Debian python3-pyftpdlib) in the background on
# $FTP_STUB_HOST:$FTP_STUB_PORT (default 127.0.0.1:2121; run again with FTP_STUB_PORT=21 for the
# drivers' default port). Users' homes under $FTP_STUB_ROOT (default /tmp/synenia-ftp/<user>).
# Log in /tmp/synenia-ftp-<port>.log. Does nothing if it already listens. Returns once it listens.
export FTP_STUB_HOST=${FTP_STUB_HOST:-127.0.0.1}
export FTP_STUB_PORT=${FTP_STUB_PORT:-2121}
export FTP_STUB_ROOT=${FTP_STUB_ROOT:-/tmp/synenia-ftp}
listening() { /usr/bin/python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('$FTP_STUB_HOST', $FTP_STUB_PORT)))"; }
listening && exit 0
nohup /usr/bin/python3 "$(dirname "$0")/ftp_server.py" >>"/tmp/synenia-ftp-$FTP_STUB_PORT.log" 2>&1 &
for i in $(seq 1 50); do listening && exit 0; sleep 0.1; done
echo "ftp stand-in did not start (see /tmp/synenia-ftp-$FTP_STUB_PORT.log)" >&2
exit 1

#!/bin/sh
# Stand-ins for three scales whose model the driver's detection (021 ModelDetector, `--action
# DetectDeviceType`) finds through its FTP probes, each probe reaching port 21 of the scale's address:
#   127.0.0.31  an SMFTP scale (SM-120): user admin, read-back file SCD0UALL.CSV (scale data; field 25
#               is the machine code, fields 22 and 24 the linerless settings)
#   127.0.0.32  a PC-scale (SM-5500): user root, /opt/pcscale/pcscale.ver (key/value lines)
#   127.0.0.33  a DPS scale (DPS-5600): anonymous, SPC0UALL.BIN (field 3 is the machine category)
# Each is the FTP stand-in of stubs/ftp (Debian python3-pyftpdlib, with its scale side) on its own
# address with its own data folder /tmp/synenia-detect/<address>, seeded once with the scale's file.
# No TCP scale listens on these addresses (port 2000 + last octet), so the TCP probe finds nothing.
# Logs in /tmp/synenia-ftp-21-<address>.log. Idempotent; returns once all three listen.
HERE="$(cd "$(dirname "$0")" && pwd)"
ROOT=${DETECT_STUB_ROOT:-/tmp/synenia-detect}

seed() { # address, user, path under the user's home, content
  f="$ROOT/$1/$2/$3"
  mkdir -p "$(dirname "$f")"
  [ -f "$f" ] || printf "$4" > "$f"
}
seed 127.0.0.31 admin SCD0UALL.CSV '1,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,120\r\n'
seed 127.0.0.31 admin .scale/SCD0.CSV '1,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,120\r\n'
seed 127.0.0.32 root opt/pcscale/pcscale.ver 'name SM5500 EVO\npcscale 3.1.2\nqt 4.8.7\nQT_TYPE embedded\ndate 2021-03-01\ntime 10:00\nPLATFORM x86\nCPU atom\nDISTRIBUTION pcscale-linux\nARCHOS i686\nPRODUCT SM5500\nDATABASE sqlite\n'
seed 127.0.0.33 anonymous SPC0UALL.BIN '1,0,55,DPS5600\r\n'

for HOST in 127.0.0.31 127.0.0.32 127.0.0.33; do
  listening() { /usr/bin/python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('$HOST', 21)))"; }
  listening && continue
  FTP_STUB_HOST=$HOST FTP_STUB_PORT=21 FTP_STUB_ROOT="$ROOT/$HOST" nohup /usr/bin/python3 "$HERE/../ftp/ftp_server.py" >>"/tmp/synenia-ftp-21-$HOST.log" 2>&1 &
  for i in $(seq 1 50); do listening && break; sleep 0.1; done
  listening || { echo "detect-hosts stand-in $HOST did not start (see /tmp/synenia-ftp-21-$HOST.log)" >&2; exit 1; }
done
exit 0

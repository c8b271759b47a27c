#!/bin/sh
# Stand-in for the SM5500 (PC-scale) file server the ini jobs of 031 use (charSize.ini,
# charSize-300dpi.ini, multipleLanguageMap.ini under /opt/pcscale/cntry/29/ini/system/ of the scale) and
# the image bitmaps the driver puts into and reads from /opt/pcscale/files/img/common/.
# The jobs reach it through YapNetFtpClient (035): plain FTP on the scale's own address, port 21,
# user root. So this is the FTP stand-in of stubs/ftp (Debian python3-pyftpdlib, users and
# passwords there) started on the SM5500 test scale's address 127.0.0.14:21 with a data folder of
# its own (/tmp/synenia-pcscale/root/opt/pcscale/...), seeded once with the ini files beside this
# script. Nothing touches the machine's real /opt, root account or sshd. Log in
# /tmp/synenia-ftp-21-127.0.0.14.log. Idempotent; returns once it listens.
HOST=${PCSCALE_STUB_HOST:-127.0.0.14}
ROOT=${PCSCALE_STUB_ROOT:-/tmp/synenia-pcscale}
DIR="$ROOT/root/opt/pcscale/cntry/29/ini/system"
HERE="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$DIR" "$ROOT/root/opt/pcscale/files/img/common"  # the ini files; the bitmaps image records name
for f in charSize.ini charSize-300dpi.ini multipleLanguageMap.ini; do
  [ -f "$DIR/$f" ] || cp "$HERE/ini/$f" "$DIR/$f"
done
listening() { /usr/bin/python3 -c "import socket,sys; s=socket.socket(); s.settimeout(1); sys.exit(s.connect_ex(('$HOST', 21)))"; }
listening && exit 0
FTP_STUB_HOST=$HOST FTP_STUB_PORT=21 FTP_STUB_ROOT=$ROOT nohup /usr/bin/python3 "$HERE/../ftp/ftp_server.py" >>"/tmp/synenia-ftp-21-$HOST.log" 2>&1 &
for i in $(seq 1 50); do listening && exit 0; sleep 0.1; done
echo "pcscale ini stand-in did not start (see /tmp/synenia-ftp-21-$HOST.log)" >&2
exit 1

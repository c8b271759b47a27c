#!/usr/bin/env bash
# Stands in for the SFTP server of EvriZo's SFTP_PrzeslijPlik: Debian's openssh-server run as a separate
# sshd on 127.0.0.1:18022 with its own config and host key (made here into /tmp/evrizo-sftp/; the
# machine's own sshd config is not touched). One test user, evrizosftp / sftphaslo, SFTP only, chrooted
# to /srv/evrizo-sftp (sshd wants every part of a chroot path root-owned and not writable by others,
# which /tmp isn't); uploads land in /srv/evrizo-sftp/upload. The host key fingerprint, in WinSCP's
# form, is written to /tmp/evrizo-sftp/fingerprint. Needs root and the openssh-server package.
DIR=/tmp/evrizo-sftp
ROOT=/srv/evrizo-sftp
PORT=18022
SFTP_USER=evrizosftp
if (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then exit 0; fi
if [ ! -x /usr/sbin/sshd ]; then echo "evrizo-sftp: openssh-server is not installed" >&2; exit 1; fi
mkdir -p $DIR /run/sshd $ROOT/upload
chown root:root $ROOT && chmod 755 $ROOT
id $SFTP_USER >/dev/null 2>&1 || useradd -M -d / -s /usr/sbin/nologin $SFTP_USER
echo "$SFTP_USER:sftphaslo" | chpasswd
chown $SFTP_USER $ROOT/upload
# SSH.NET 2020.0.2 reads an ed25519 key as a signed number and so drops a first byte 00 or ff that only
# carries the sign; such a key never verifies, so a new one is made until its first two bytes keep.
until [ -f $DIR/host_ed25519 ] && ! awk '{print $2}' $DIR/host_ed25519.pub | base64 -d | od -An -tx1 -j19 -N2 | tr -d ' \n' | grep -qE '^(00[0-7]|ff[89a-f])'; do
  rm -f $DIR/host_ed25519 $DIR/host_ed25519.pub; ssh-keygen -q -t ed25519 -N "" -C evrizo-sftp -f $DIR/host_ed25519
done
echo "ssh-ed25519 255 $(ssh-keygen -l -E sha256 -f $DIR/host_ed25519.pub | awk '{print $2}' | sed 's/^SHA256://')" > $DIR/fingerprint
cat > $DIR/sshd_config <<CFG
ListenAddress 127.0.0.1:$PORT
HostKey $DIR/host_ed25519
PidFile $DIR/sshd.pid
UsePAM no
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
PermitRootLogin no
AllowUsers $SFTP_USER
Subsystem sftp internal-sftp
ChrootDirectory $ROOT
ForceCommand internal-sftp
AllowTcpForwarding no
X11Forwarding no
CFG
/usr/sbin/sshd -f $DIR/sshd_config -E /tmp/evrizo-sftp.log
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done

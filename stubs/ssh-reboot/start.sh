#!/usr/bin/env bash
# Stands in for the SSH login of the RM5800 scale (009 YapDigiRM5800Device.Reboot: SshClient on port 22,
# then "sudo reboot"): Debian's openssh-server run as a separate sshd on 127.0.0.2:22 with its own config
# and host key (made here into /tmp/ssh-reboot/; the machine's own sshd and its config are not touched).
# One test user, rmreboot / rmreboot-pass (password login only). Every login runs a forced command (also the
# user's login shell) that only appends the command asked for to /tmp/ssh-reboot/commands.log: nothing is
# run, so nothing can reboot or shut down this machine. Needs root and the openssh-server package.
DIR=/tmp/ssh-reboot
HOST=127.0.0.2
PORT=22
SSH_USER=rmreboot
# The RM5800 at this address also has its FTP side (RebootJob connects over FTP before the SSH reboot):
# the FTP stand-in of stubs/ftp on port 21, its own data folder.
FTP_STUB_HOST=$HOST FTP_STUB_PORT=21 FTP_STUB_ROOT=/tmp/synenia-ftp-$HOST sh "$(dirname "$0")/../ftp/start.sh" || exit 1
# already running: our sshd (its pid file) listens
if [ -f $DIR/sshd.pid ] && kill -0 "$(cat $DIR/sshd.pid)" 2>/dev/null && (exec 3<>/dev/tcp/$HOST/$PORT) 2>/dev/null; then exit 0; fi
if (exec 3<>/dev/tcp/$HOST/$PORT) 2>/dev/null; then
  echo "ssh-reboot: another server already listens on $HOST:$PORT (an sshd on all addresses?); not starting" >&2; exit 1
fi
if [ ! -x /usr/sbin/sshd ]; then echo "ssh-reboot: openssh-server is not installed" >&2; exit 1; fi
mkdir -p $DIR /run/sshd
chmod 755 $DIR
cat > $DIR/record-command.sh <<'SH'
#!/bin/sh
# Forced command and login shell of the RM5800 SSH stand-in's user: records the command the client
# asked for; runs nothing (also when the user logs in to any other sshd).
printf '%s %s\n' "$(date -u +%Y-%m-%dT%H:%M:%SZ)" "$SSH_ORIGINAL_COMMAND" >> /tmp/ssh-reboot/commands.log
SH
chmod 755 $DIR/record-command.sh
id $SSH_USER >/dev/null 2>&1 || useradd -M -d $DIR -s $DIR/record-command.sh $SSH_USER
usermod -s $DIR/record-command.sh $SSH_USER
echo "$SSH_USER:rmreboot-pass" | chpasswd
touch $DIR/commands.log && chown $SSH_USER $DIR/commands.log && chmod 644 $DIR/commands.log
[ -f $DIR/host_ed25519 ] || ssh-keygen -q -t ed25519 -N "" -C ssh-reboot -f $DIR/host_ed25519
cat > $DIR/sshd_config <<CFG
ListenAddress $HOST:$PORT
HostKey $DIR/host_ed25519
PidFile $DIR/sshd.pid
UsePAM no
PasswordAuthentication yes
KbdInteractiveAuthentication no
PubkeyAuthentication no
PermitRootLogin no
AllowUsers $SSH_USER
ForceCommand $DIR/record-command.sh
PermitTTY no
DisableForwarding yes
PermitUserEnvironment no
PermitUserRC no
CFG
/usr/sbin/sshd -f $DIR/sshd_config -E /tmp/ssh-reboot.log
for i in $(seq 50); do (exec 3<>/dev/tcp/$HOST/$PORT) 2>/dev/null && exit 0; sleep 0.1; done
echo "ssh-reboot stand-in did not start (see /tmp/ssh-reboot.log)" >&2
exit 1

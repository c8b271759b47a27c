#!/usr/bin/env bash
# Puts the mail-client stand-in (an xdg-open that records what it opens) into /tmp/evrizo-mailclient/bin.
# Only a process that puts that folder first in its PATH (the EvriZo mail test) uses it.
cd "$(dirname "$0")"
mkdir -p /tmp/evrizo-mailclient/bin
cp xdg-open /tmp/evrizo-mailclient/bin/xdg-open
chmod +x /tmp/evrizo-mailclient/bin/xdg-open

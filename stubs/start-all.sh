#!/usr/bin/env bash
# Starts every stand-in in stubs/ (each folder's start.sh runs it in the background on 127.0.0.x).
cd "$(dirname "$0")"
for s in */start.sh; do
  [ -f "$s" ] || continue
  bash "$s" || echo "stand-in $(dirname "$s") did not start" >&2
done

#!/bin/sh
# Stand-in for the RestartService.bat script of the reports service "yreportsserver" (a Windows
# service that is not in the tree). Formaty2.App runs it from Reports/Scripts/ beside the program.
# It only records the request: the service's state (read back by Formaty2.App) and a log line.
dir="$(cd "$(dirname "$0")/.." && pwd)"
echo "Running" > "$dir/yreportsserver.state"
echo "$(date '+%Y-%m-%d %H:%M:%S') RestartService -> Running" >> "$dir/yreportsserver.log"

#!/usr/bin/env bash
# Stops what start.sh started (by the pids it wrote).
RUN=${1:-/tmp/velrebex-site}
[ -s "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -s "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
true

#!/usr/bin/env bash
# Serves the ordering site (out/site, built by build/Velrebex.Web) on 127.0.0.1:<port> (default 8021):
# nginx from Debian hands the .aspx requests to mono-fastcgi-server4 (Debian's xsp4 does not start on Mono 6.8).
# Usage: start.sh [port] [run-dir] [sql-server]   Stop: stop.sh [run-dir]. Pids are kept in <run-dir> (default
# /tmp/velrebex-site). sql-server (e.g. 127.0.0.1,14350) replaces the Data Source of out/site/web.config (default 127.0.0.1).
set -eu
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
PORT=${1:-8021}
RUN=${2:-/tmp/velrebex-site}
SITE=$ROOT/out/site
SQL=${3:-127.0.0.1}
[ -f "$SITE/bin/Velrebex.Web.dll" ] || { echo "build first: cd $ROOT/build/Velrebex.Web && dotnet build" >&2; exit 1; }
sed -i -E "s/Data Source=[^;]*;/Data Source=$SQL;/g" "$SITE/web.config"
mkdir -p "$RUN/tmp" "$SITE/img/Product/i" "$SITE/img/Category/i" "$SITE/img/Ad"
SOCK=$RUN/fastcgi.sock
rm -f "$SOCK"
sed -e "s|@PORT@|$PORT|g" -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$SITE|g" -e "s|@SOCK@|$SOCK|g" "$ROOT/021_Velrebex/host/nginx.conf" > "$RUN/nginx.conf"
MONO_IOMAP=all $(command -v fastcgi-mono-server4 || echo /usr/bin/fastcgi-mono-server4) /applications=/:"$SITE" /socket=unix:"$SOCK" /loglevels=Standard /printlog=false > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
for i in $(seq 1 100); do [ -S "$SOCK" ] && break; sleep 0.1; done
chmod 666 "$SOCK" 2>/dev/null || true
$(command -v nginx || echo /usr/sbin/nginx) -c "$RUN/nginx.conf" -p "$RUN" -g "pid $RUN/nginx.pid;"
for i in $(seq 1 50); do [ -s "$RUN/nginx.pid" ] && break; sleep 0.1; done
echo "site: http://127.0.0.1:$PORT/Login.aspx"

#!/bin/bash
# Starts the shop: the SQL Server stand-in, fastcgi-mono-server4 on the web root, nginx on 127.0.0.1:$SHOP_PORT.
# Ports come from settings.env (or the environment); WEBROOT and RUN_DIR may be set to serve a copy of the web root.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
source "$ROOT/settings.env"
WEBROOT=${WEBROOT:-$ROOT/001_lanvozaNET/src}
RUN=${RUN_DIR:-$ROOT/run}
mkdir -p "$RUN/db" "$RUN/logs" "$RUN/nginx_tmp" "$RUN/tmp" /tmp/lanvoza_mail
export MONO_IOMAP=all MONO_MANAGED_WATCHER=1
wait_port() { for i in $(seq 1 150); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; return 1; }
nohup dotnet "$ROOT/stubs/SqlServer/bin/Release/net10.0/SqlServerStub.dll" --port "$SQL_PORT" --data "$RUN/db" > "$RUN/logs/sql.log" 2>&1 &
echo $! > "$RUN/sql.pid"
wait_port "$SQL_PORT"
TMPDIR="$RUN/tmp" nohup fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/logs/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
wait_port "$FCGI_PORT"
sed -e "s#@RUN@#$RUN#g" -e "s#@WEBROOT@#$WEBROOT#g" -e "s#@SHOP_PORT@#$SHOP_PORT#g" -e "s#@FCGI_PORT@#$FCGI_PORT#g" "$ROOT/conf/nginx.conf.in" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
wait_port "$SHOP_PORT"
echo "shop at http://127.0.0.1:$SHOP_PORT/ (SQL stand-in on 127.0.0.1:$SQL_PORT)"

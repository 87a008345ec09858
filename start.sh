#!/bin/bash
# Builds the applet and starts the site (example/) on 127.0.0.1: nginx in front of
# fastcgi-mono-server4. Ports: SITE_PORT (default 8085), FCGI_PORT (default 9085).
# "bash start.sh stop" stops both.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
SITE_PORT="${SITE_PORT:-8085}"
FCGI_PORT="${FCGI_PORT:-9085}"
RUN_DIR="${RUN_DIR:-/tmp/welririx-site}"

if [ "$1" = stop ]; then
    [ -f "$RUN_DIR/nginx.pid" ] && kill "$(cat "$RUN_DIR/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN_DIR/fcgi.pid" ] && kill "$(cat "$RUN_DIR/fcgi.pid")" 2>/dev/null || true
    exit 0
fi

dotnet build "$ROOT/src/Welririx.Billing.csproj" -nologo -v quiet
mkdir -p "$RUN_DIR"
cat > "$RUN_DIR/nginx.conf" <<CONF
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN_DIR/body;
    fastcgi_temp_path $RUN_DIR/fastcgi;
    proxy_temp_path $RUN_DIR/proxy;
    uwsgi_temp_path $RUN_DIR/uwsgi;
    scgi_temp_path $RUN_DIR/scgi;
    server {
        listen 127.0.0.1:$SITE_PORT;
        root $ROOT/example;
        location / {
            index TaskManager.aspx;
            fastcgi_index TaskManager.aspx;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$ROOT/example/" /socket=tcp:127.0.0.1:$FCGI_PORT \
    > "$RUN_DIR/fcgi.log" 2>&1 &
echo $! > "$RUN_DIR/fcgi.pid"
nginx -c "$RUN_DIR/nginx.conf"
echo "Task Manager: http://127.0.0.1:$SITE_PORT/TaskManager.aspx?task=1"

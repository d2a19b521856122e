#!/bin/bash
# Starts the site on this machine: builds it, makes a fresh PostgreSQL database, starts the SQL Server
# stand-in (stubs/TdsServer) that loads App_Data/schema.sql, then the site (Mono FastCGI behind nginx).
#   ./start.sh          start and stay in the foreground (Ctrl-C stops all)
#   ./start.sh -d       start in the background
#   ./start.sh stop     stop what a background start left running
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
WEB=$ROOT/src/WebOA/Page
PG_PORT=${PG_PORT:-54329}
TDS_PORT=${TDS_PORT:-14330}
WEB_PORT=${WEB_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9099}
PG_BIN=${PG_BIN:-$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)}

stop() {
  for p in nginx fastcgi tds; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
    rm -f "$RUN/$p.pid"
  done
  if [ -f "$RUN/pgdata" ]; then
    as_pg "$PG_BIN/pg_ctl" -D "$(cat "$RUN/pgdata")" -m fast stop >/dev/null 2>&1 || true
    rm -rf "$(cat "$RUN/pgdata")" "$RUN/pgdata"
  fi
}
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
wait_port() {
  for _ in $(seq 1 120); do (echo >/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 1; done
  echo "port $1 did not open, see $RUN/*.log" >&2; return 1
}

if [ "$1" = stop ]; then stop; exit 0; fi
stop

# build: the site, the stand-in, and jQuery from npm
dotnet build src/WebOA -nologo -v q
dotnet build stubs/TdsServer -nologo -v q -o "$RUN/tds"
if [ ! -f "$WEB/Scripts/jquery-1.min.js" ]; then
  mkdir -p "$RUN/npm" "$WEB/Scripts"
  (cd "$RUN/npm" && npm pack jquery@1.12.4 --silent >/dev/null && tar xzf jquery-1.12.4.tgz)
  cp "$RUN/npm/package/dist/jquery.min.js" "$WEB/Scripts/jquery-1.min.js"
fi

# a fresh PostgreSQL cluster
mkdir -p "$RUN"
# (in a temporary folder: as root the server runs as the user postgres, who may not reach this checkout)
PGDATA=$(mktemp -d)
echo "$PGDATA" >"$RUN/pgdata"
[ "$(id -u)" = 0 ] && chown postgres "$PGDATA"
as_pg "$PG_BIN/initdb" -D "$PGDATA" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >"$RUN/initdb.log"
as_pg "$PG_BIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -o "-p $PG_PORT -k $PGDATA -c listen_addresses=127.0.0.1" -w start >/dev/null
as_pg "$PG_BIN/createdb" -h 127.0.0.1 -p "$PG_PORT" -U postgres weboa

# the SQL Server stand-in, loading the schema and seed
dotnet "$RUN/tds/TdsServer.dll" --port "$TDS_PORT" --pg "Host=127.0.0.1;Port=$PG_PORT;Username=postgres;Database=weboa" \
  --load "$WEB/App_Data/schema.sql" >"$RUN/tds.log" 2>&1 &
echo $! >"$RUN/tds.pid"
wait_port "$TDS_PORT"

# the site: Mono's FastCGI server behind nginx
(cd "$WEB" && MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:$FCGI_PORT) >"$RUN/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
cat >"$RUN/nginx.conf" <<EOF
daemon off;
user $(id -un);
pid $RUN/nginx.nginxpid;
error_log $RUN/nginx.log;
events {}
http {
  include /etc/nginx/mime.types;
  charset utf-8;
  access_log off;
  client_max_body_size 100m;
  client_body_temp_path $RUN/nginx-body;
  fastcgi_temp_path $RUN/nginx-fastcgi;
  proxy_temp_path $RUN/nginx-proxy;
  uwsgi_temp_path $RUN/nginx-uwsgi;
  scgi_temp_path $RUN/nginx-scgi;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $WEB;
    location ~* \\.(js|css|png|gif|jpg)\$ { }
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF
nginx -c "$RUN/nginx.conf" -e "$RUN/nginx.log" >>"$RUN/nginx.log" 2>&1 &
echo $! >"$RUN/nginx.pid"
wait_port "$FCGI_PORT"
wait_port "$WEB_PORT"
curl -s -o /dev/null --max-time 300 "http://127.0.0.1:$WEB_PORT/Login.aspx" || true
echo "WebOA: http://127.0.0.1:$WEB_PORT/ (admin / admin123)"

if [ "$1" != -d ]; then
  trap stop EXIT INT TERM
  wait
fi

#!/bin/bash
# Builds the site, makes its database from the shipped .sql when it is absent, and serves it through
# fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT until stopped (Ctrl-C, or `./site.sh stop`).
# FRESH_DB=1 makes the database anew; SKIP_BUILD=1 serves what is built.
set -e
PORT=${PORT:-8080}
cd "$(dirname "$0")"
TOP=$(pwd)
SITE=$TOP/001_GarrevanPOUIMVC
RUN=$TOP/.run/$PORT
if [ "$1" = stop ]; then
  for p in "$RUN"/*.pid; do [ -f "$p" ] && kill "$(cat "$p" 2>/dev/null)" 2>/dev/null; rm -f "$p"; done
  exit 0
fi
[ "$SKIP_BUILD" = 1 ] || dotnet build "$SITE/Garrevan.PO.UI.MVC.csproj" -nologo -v q
DB=$SITE/App_Data/PortalOperacoes.db
if [ "$FRESH_DB" = 1 ] || [ ! -f "$DB" ]; then rm -f "$DB"; sqlite3 "$DB" < "$SITE/App_Data/PortalOperacoes.sql"; fi
mkdir -p "$RUN/tmp"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  client_max_body_size 50m;
  client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp;
  uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf" -p "$RUN" &
echo $! > "$RUN/nginx-main.pid"
trap '"$TOP/site.sh" stop' INT TERM EXIT
echo "Portal de Operações: http://127.0.0.1:$PORT/"
wait

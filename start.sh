#!/usr/bin/env bash
# Builds the page, starts its own MariaDB (127.0.0.1:3307), fastcgi-mono-server4 (127.0.0.1:9000) and nginx,
# and leaves them running at http://127.0.0.1:8080/MaterialByShopManagement.aspx. `bash start.sh stop` ends them.
set -eu
cd "$(dirname "$0")"
run=$PWD/${RUN:-run}
if [ "${1:-}" = stop ]; then kill $(cat "$run/pids"); rm "$run/pids"; exit; fi
mkdir -p "$run"
url=http://127.0.0.1:8080/MaterialByShopManagement.aspx
db() { mariadb -S "$run/db.sock" "$@"; }
dotnet build src -nologo -v q >"$run/build.log" || { cat "$run/build.log"; exit 1; }
[ -d "$run/db" ] || mariadb-install-db --no-defaults --user=root --datadir="$run/db" >"$run/db.log"
mariadbd --no-defaults --user=root --datadir="$run/db" --socket="$run/db.sock" --bind-address=127.0.0.1 --port=3307 \
  --character-set-server=utf8mb4 >>"$run/db.log" 2>&1 & echo $! >>"$run/pids"
for i in $(seq 60); do db -e '' 2>/dev/null && break; sleep 1; done
db -e "CREATE DATABASE IF NOT EXISTS pos; CREATE USER IF NOT EXISTS pos@localhost IDENTIFIED BY 'pos';
  GRANT ALL ON pos.* TO pos@localhost;"
db pos <db/schema.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >"$run/web.log" 2>&1 & echo $! >>"$run/pids"
cat >"$run/nginx.conf" <<CONF
daemon off; pid nginx.pid; error_log stderr;
events {}
http { access_log off; server { listen 127.0.0.1:8080; root $PWD/src; location / {
  include /etc/nginx/fastcgi_params; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
  fastcgi_param PATH_INFO ""; fastcgi_pass 127.0.0.1:9000; } } }
CONF
nginx -p "$run" -c "$run/nginx.conf" >>"$run/web.log" 2>&1 & echo $! >>"$run/pids"
for i in $(seq 120); do curl -sfo /dev/null "$url" && break; sleep 1; done
echo "$url"

#!/usr/bin/env bash
# Installs what is missing, builds, loads the database and starts the site at http://127.0.0.1:8080/oa/
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/run
mkdir -p "$RUN"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null \
   || ! command -v pg_ctlcluster >/dev/null; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light postgresql
fi

dotnet build "$ROOT/src/ralralix.Webs.csproj" -nologo -v q
dotnet build "$ROOT/stubs/SqlServer/SqlServer.csproj" -nologo -v q -c Release -o "$RUN/sqlserver"

# stop what an earlier start left running
for p in sqlserver fastcgi; do
  [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
done
[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
sleep 1

# PostgreSQL, and the database when it is not there
pg_ctlcluster 15 main start 2>/dev/null || true
until su postgres -c "psql -tAc 'select 1'" >/dev/null 2>&1; do sleep 1; done
# the database is (re)loaded when it is missing or its SQL files changed
hash=$(cat "$ROOT"/src/Database/*.sql | sha1sum | cut -c1-40)
if [ "$(su postgres -c "psql -tAc \"select shobj_description(oid,'pg_database') from pg_database where datname='oa'\"")" != "$hash" ]; then
  su postgres -c "psql -qc 'DROP DATABASE IF EXISTS oa' -c 'DROP ROLE IF EXISTS oa' -c \"CREATE ROLE oa LOGIN PASSWORD 'oa'\"; createdb -O oa -E UTF8 -T template0 oa"
  for f in "$ROOT"/src/Database/*.sql; do
    PGPASSWORD=oa psql -h 127.0.0.1 -U oa -d oa -q -v ON_ERROR_STOP=1 -f "$f"
  done
  su postgres -c "psql -qc \"COMMENT ON DATABASE oa IS '$hash'\""
fi

# the SQL Server stand-in, Mono behind FastCGI, nginx in front
nohup dotnet "$RUN/sqlserver/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 &
echo $! >"$RUN/sqlserver.pid"
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/oa:"$ROOT/src" /socket=tcp:127.0.0.1:9000 \
  >"$RUN/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
cat >"$RUN/nginx.conf" <<NGINX
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  client_max_body_size 20m;
  charset utf-8;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/src;
    # the static pages that the program writes (ArchivesMg/HtmlFd) carry their own charset
    location ~ ^/oa/(.+\.htm)\$ {
      alias $ROOT/src/\$1;
      default_type text/html;
      charset off;
    }
    location /oa/ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
NGINX
nginx -c "$RUN/nginx.conf"

for i in $(seq 1 120); do
  if curl -sf -o /dev/null http://127.0.0.1:8080/oa/Index.aspx; then
    echo "site up: http://127.0.0.1:8080/oa/"
    exit 0
  fi
  sleep 1
done
echo "site did not answer; see $RUN/*.log" >&2
exit 1

#!/usr/bin/env bash
# Starts SPM.Web on this machine: installs what is missing (apt-get), builds, starts MariaDB and loads db/,
# starts fastcgi-mono-server4 behind nginx on 127.0.0.1, and prints the URL. Running it again restarts the site.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
PORT=${SPM_PORT:-8080}
FCGI_PORT=${SPM_FCGI_PORT:-9010}
RUN=$ROOT/run
mkdir -p "$RUN"

need=()
for p in mono-complete:/usr/bin/mono mono-fastcgi-server4:/usr/bin/fastcgi-mono-server4 nginx:/usr/sbin/nginx \
         mariadb-server:/usr/sbin/mariadbd python3-aiosmtpd:/usr/lib/python3/dist-packages/aiosmtpd \
         ca-certificates:/usr/sbin/update-ca-certificates openssl:/usr/bin/openssl; do
  [ -e "${p#*:}" ] || need+=("${p%%:*}")
done
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get install -y -q "${need[@]}" || { apt-get update -q && apt-get install -y -q "${need[@]}"; }
fi

bash build.sh

# MariaDB and the database
if ! mariadb-admin ping >/dev/null 2>&1; then
  /etc/init.d/mariadb start >/dev/null
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS spm CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'spm'@'localhost' IDENTIFIED BY 'spm';
  CREATE USER IF NOT EXISTS 'spm'@'127.0.0.1' IDENTIFIED BY 'spm';
  GRANT ALL ON spm.* TO 'spm'@'localhost'; GRANT ALL ON spm.* TO 'spm'@'127.0.0.1';"
mariadb spm < db/schema.sql
mariadb spm < db/procedures.sql

# folders the code writes to
mkdir -p src/Upload_File src/UploadedExcelDocuments

# SMTP stand-in (stubs/smtp/): its self-signed certificate (for 127.0.0.1) trusted system-wide and by Mono
[ -f "$RUN/smtp.crt" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 \
  -addext subjectAltName=IP:127.0.0.1 -keyout "$RUN/smtp.key" -out "$RUN/smtp.crt" 2>/dev/null
if ! cmp -s "$RUN/smtp.crt" /usr/local/share/ca-certificates/spm-smtp.crt; then
  cp "$RUN/smtp.crt" /usr/local/share/ca-certificates/spm-smtp.crt
  update-ca-certificates >/dev/null 2>&1
  cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null
fi
fuser -k -n tcp 587 "$PORT" "$FCGI_PORT" >/dev/null 2>&1 || true  # a site started from another folder
[ -f "$RUN/smtp.pid" ] && kill "$(cat "$RUN/smtp.pid")" 2>/dev/null && sleep 1 || true
nohup /usr/bin/python3 stubs/smtp/smtp.py 127.0.0.1 587 "$RUN/smtp.crt" "$RUN/smtp.key" "$RUN/mail" "$RUN/smtp.pid" \
  > "$RUN/smtp.log" 2>&1 &

# fastcgi-mono-server4 behind nginx
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
sleep 1
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FCGI_PORT \
  > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log $RUN/nginx-access.log;
  client_max_body_size 50m;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/src;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf"

# the first request compiles the views: wait for the log-in page
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/User/LogIn" || true)
  [ "$code" = 200 ] && break
  sleep 2
done
echo "SPM.Web is up: http://127.0.0.1:$PORT/ (log-in page: http://127.0.0.1:$PORT/User/LogIn; HTTP $code)"

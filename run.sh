#!/usr/bin/env bash
# ./run.sh test | start: see README.md
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

need="mono-complete mono-fastcgi-server4 nginx-light libmono-microsoft-web-infrastructure1.0-cil postgresql python3-aiosmtpd ca-certificates-mono"
missing=$(for p in $need; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

# PostgreSQL: the user and the database, loaded afresh from src/App_Data/OBROLIX.sql
pg_ctlcluster "$(ls /etc/postgresql | tail -1)" main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
su postgres -c "psql -qc \"CREATE USER tarjetas PASSWORD 'tarjetas'\"" 2>/dev/null || true
su postgres -c "dropdb --if-exists obrolix && createdb -O tarjetas obrolix"
PGPASSWORD=tarjetas psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U tarjetas -d obrolix -f src/App_Data/OBROLIX.sql

# The SMTP stand-in, and Mono's trust in its certificate
pkill -f stubs/smtp.py || true
trap 'kill $(jobs -p) 2>/dev/null' EXIT
/usr/bin/python3 stubs/smtp.py >/dev/null 2>&1 &
until (echo > /dev/tcp/127.0.0.1/587) 2>/dev/null; do sleep 0.5; done
# cert-sync loses a new certificate whose subject an older one has: drop that one first
rm -f ~/.config/.mono/new-certs/Trust/"$(openssl x509 -noout -subject_hash -in stubs/localhost.crt)".0
cert-sync --user stubs/localhost.crt >/dev/null

case "${1:-}" in
test)
    dotnet test tests/Tarjetas.Tests
    ;;
start)
    dotnet build src
    pkill -f fastcgi-mono-server4 || true
    (cd src && exec fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 </dev/null) &
    run=$(mktemp -d)
    cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    proxy_temp_path $run/proxy;
    fastcgi_temp_path $run/fastcgi;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:8080;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    nginx -c "$run/nginx.conf"
    ;;
*)
    echo "usage: ./run.sh test | start" >&2
    exit 2
    ;;
esac

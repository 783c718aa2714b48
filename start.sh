#!/bin/sh
# Builds, starts MariaDB, loads the database package and serves src/ through fastcgi-mono-server4 behind nginx.
set -e
cd "$(dirname "$0")"
dotnet build stubs
service mariadb status >/dev/null || service mariadb start
mysql < stubs/pos_settelment_monitor.sql
pgrep -f fastcgi-mono-server4 >/dev/null ||
  nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >>/tmp/posmonitor.log 2>&1 &
pgrep -x nginx >/dev/null || nginx -c "$PWD/nginx.conf" >>/tmp/posmonitor.log 2>&1
url=http://127.0.0.1:8080/POSMonitor.aspx
for i in $(seq 60); do curl -sf $url >/dev/null && break; sleep 2; done
echo $url

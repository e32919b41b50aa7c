#!/usr/bin/env bash
# Starts a program of this project on 127.0.0.1 with what it needs:
#   ./start.sh brinebex   the web services (ZENDERIO)    http://127.0.0.1:8084/
#   ./start.sh epaski     the payslip and PIT portal      http://127.0.0.1:8083/
#   ./start.sh gardaria   the HR intranet                 http://127.0.0.1:8082/
#   ./start.sh services   only the servers below them (MariaDB, the SQL Server stand-in, slapd, the outside-service stand-ins)
# Each web application runs under fastcgi-mono-server4 behind nginx.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=/tmp/hr-run
mkdir -p "$RUN"
export MONO_IOMAP=all

# a part is served once its project builds into the bin/ of its web root
web() { # name port webroot
	local name=$1 port=$2 webroot=$ROOT/$3
	if ! ls "$webroot"/bin/*.dll >/dev/null 2>&1; then
		echo "$name: its part does not compile yet, so it is not served"; return 0
	fi
	pkill -f "fastcgi-mono-server4.*$RUN/$name.sock" 2>/dev/null || true
	rm -f "$RUN/$name.sock"
	# started again if it ends (its log says how it ended)
	nohup bash -c 'while :; do fastcgi-mono-server4 /applications=/:"$1" /socket=unix:"$2" /printlog=false
		echo "fastcgi-mono-server4 ended ($?), started again"; rm -f "$2"; sleep 1; done' web "$webroot" "$RUN/$name.sock" \
		>"$RUN/$name.log" 2>&1 &
	cat >"$RUN/nginx-$name.conf" <<CONF
server {
	listen 127.0.0.1:$port;
	location / {
		root $webroot;
		fastcgi_pass unix:$RUN/$name.sock;
		include /etc/nginx/fastcgi_params;
		fastcgi_param PATH_INFO "";
		fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		fastcgi_read_timeout 300;
	}
}
CONF
	nginx_reload
	for i in $(seq 1 60); do [ -S "$RUN/$name.sock" ] && break; sleep 0.5; done
	chmod 666 "$RUN/$name.sock" 2>/dev/null || true
	echo "$name: http://127.0.0.1:$port/"
}

nginx_reload() {
	cat >"$RUN/nginx.conf" <<CONF
user root;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
	access_log off;
	client_max_body_size 50m;
	include $RUN/nginx-*.conf;
}
CONF
	if [ -f "$RUN/nginx.pid" ] && kill -0 "$(cat "$RUN/nginx.pid")" 2>/dev/null; then
		nginx -c "$RUN/nginx.conf" -s reload
	else
		nginx -c "$RUN/nginx.conf"
	fi
}

# MariaDB on 127.0.0.1:3306 with the database KADRY made from db/*.sql (in name order);
# HR_FRESH_DB=1 makes it anew
mariadb_start() {
	local data=$RUN/mysql
	if ! mariadb-admin --socket="$RUN/mysql.sock" ping >/dev/null 2>&1; then
		[ -d "$data/mysql" ] || mariadb-install-db --user=root --datadir="$data" >"$RUN/mariadb-install.log" 2>&1
		nohup mariadbd --user=root --datadir="$data" --socket="$RUN/mysql.sock" --port=3306 \
			--bind-address=127.0.0.1 --pid-file="$RUN/mysql.pid" --log-error="$RUN/mariadb.log" >/dev/null 2>&1 &
		for i in $(seq 1 60); do mariadb-admin --socket="$RUN/mysql.sock" ping >/dev/null 2>&1 && break; sleep 0.5; done
	fi
	if [ "${HR_FRESH_DB:-}" = 1 ]; then sql -e "DROP DATABASE IF EXISTS KADRY"; fi
	if [ -z "$(sql -N -e "SHOW DATABASES LIKE 'KADRY'")" ]; then
		sql -e "CREATE DATABASE KADRY CHARACTER SET utf8mb4 COLLATE utf8mb4_polish_ci"
		for f in db/*.sql; do [ -f "$f" ] && sql KADRY <"$f"; done
	fi
	echo "MariaDB: 127.0.0.1:3306, database KADRY"
}
sql() { mariadb --socket="$RUN/mysql.sock" -uroot "$@"; }

# the SQL Server stand-in (stubs/SqlServer, built by ./build.sh) on 127.0.0.1:1433, handing calls to MariaDB;
# restarted when its build is newer than the running one
sqlserver_start() {
	local dll=$ROOT/stubs/SqlServer/bin/SqlServer.dll pid=$RUN/sqlserver.pid
	if [ ! -f "$dll" ]; then echo "SQL Server stand-in: not built yet (./build.sh)"; return 0; fi
	if [ -f "$pid" ] && kill -0 "$(cat "$pid")" 2>/dev/null; then
		if [ "$dll" -nt "$pid" ]; then kill "$(cat "$pid")"; sleep 0.5; else echo "SQL Server stand-in: 127.0.0.1:1433"; return 0; fi
	fi
	nohup dotnet "$dll" >"$RUN/sqlserver.log" 2>&1 &
	echo $! >"$pid"
	for i in $(seq 1 60); do (echo >/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.5; done
	echo "SQL Server stand-in: 127.0.0.1:1433"
}

# slapd on ldap://127.0.0.1:389 with the base dc=hr,dc=local (ou=users under it, admin
# cn=admin,dc=hr,dc=local), its config and data under $RUN/ldap made from ldap/;
# HR_FRESH_DB=1 makes the tree anew
slapd_start() {
	local dir=$RUN/ldap
	if [ "${HR_FRESH_DB:-}" = 1 ] && [ -f "$dir/slapd.pid" ]; then
		kill "$(cat "$dir/slapd.pid")" 2>/dev/null || true
		for i in $(seq 1 40); do [ -f "$dir/slapd.pid" ] || break; sleep 0.25; done
	fi
	mkdir -p "$dir"
	sed "s#@DIR@#$dir#g; s#@LDAP@#$ROOT/ldap#g" ldap/slapd.conf >"$dir/slapd.conf"
	if [ "${HR_FRESH_DB:-}" = 1 ] || ! [ -f "$dir/data/data.mdb" ]; then
		rm -rf "$dir/data"; mkdir -p "$dir/data"
		slapadd -f "$dir/slapd.conf" -l ldap/base.ldif >"$RUN/slapadd.log" 2>&1
	fi
	if ! ldapsearch -x -H ldap://127.0.0.1:389 -b "" -s base >/dev/null 2>&1; then
		slapd -f "$dir/slapd.conf" -h ldap://127.0.0.1:389/
		for i in $(seq 1 40); do ldapsearch -x -H ldap://127.0.0.1:389 -b "" -s base >/dev/null 2>&1 && break; sleep 0.25; done
	fi
	echo "slapd: ldap://127.0.0.1:389, base dc=hr,dc=local"
}

services() {
	mariadb_start
	sqlserver_start
	slapd_start
	web synorix 8091 stubs/Synorix
	web ist 8092 stubs/iST
	web edok 8093 stubs/eDok
}

case "${1:-}" in
	services) services ;;
	brinebex) services; web brinebex 8084 004_brineBex/src ;;
	epaski) services; web epaski 8083 003_ePaski/src/ePaski ;;
	gardaria) services; web gardaria 8082 002_GardaRia/src/GardaRia ;;
	*) echo "usage: $0 brinebex|epaski|gardaria|services"; exit 2 ;;
esac

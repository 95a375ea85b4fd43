#!/usr/bin/env bash
# Serves src/_ASP at http://127.0.0.1:8080/ : Mono's ASP.NET over FastCGI, nginx in front. Stopping this script stops both.
cd "$(dirname "$0")"
mkdir -p tmp
fastcgi-mono-server4 /applications=/:"$PWD/src/_ASP/" /socket=tcp:127.0.0.1:9000 &
fcgi=$!
nginx -p "$PWD/" -c conf/nginx.conf -e stderr -g 'daemon off;' &
web=$!
trap 'kill $fcgi $web 2>/dev/null; exit' INT TERM EXIT
wait -n

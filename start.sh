#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:8080 with its mail sink and reCAPTCHA stand-in.
cd "$(dirname "$0")"
dotnet build src/QUABETRA || exit 1
trap 'kill $(jobs -p)' EXIT
trap exit INT TERM
python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 &
python3 stubs/recaptcha.py local-secret &
fastcgi-mono-server4 /applications=/:$PWD/src/QUABETRA /socket=tcp:127.0.0.1:9000 &
nginx -c $PWD/nginx.conf &
wait

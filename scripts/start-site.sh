#!/usr/bin/env bash
# Builds, starts the SQL Server stand-in, the FastCGI server and nginx, and serves the site until Ctrl-C.
source "$(dirname "$0")/services.sh"
set -e
build_all
trap stop_all EXIT
start_sql
start_site
echo "Sign in at $SITE_URL/Forms/Loginpage.aspx (sample user: admin / admin123). Ctrl-C stops the site."
wait

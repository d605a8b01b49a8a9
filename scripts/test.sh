#!/usr/bin/env bash
# Builds everything, starts the stand-ins and the site, runs all the tests, and stops what it started.
source "$(dirname "$0")/services.sh"
set -e
build_all
trap stop_all EXIT
start_sql
start_gateway
start_site
dotnet test "$ROOT/tests" -c Release --no-build --nologo
